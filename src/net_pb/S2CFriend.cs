/*
 * Protobuf message bundling five repeated lists under tags 1–5: blocked entries, chat entries,
 * friend info, and received and sent applications. The last two share the S2CFriendApply type and
 * are told apart only by tag 4 versus tag 5. Every list is readonly and created with the object,
 * so it is not null, and decoding appends to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFriend")]
    public class S2CFriend : IExtensible
    {
        private readonly List<S2CFriendBlock> _block = new List<S2CFriendBlock>();
        [ProtoMember(1, Name = @"block", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CFriendBlock> block
        {
            get { return _block; }
        }
        private readonly List<S2CFriendChat> _chat = new List<S2CFriendChat>();
        [ProtoMember(2, Name = @"chat", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CFriendChat> chat
        {
            get { return _chat; }
        }
        private readonly List<S2CFriendInfo> _friendInfo = new List<S2CFriendInfo>();
        [ProtoMember(3, Name = @"friendInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CFriendInfo> friendInfo
        {
            get { return _friendInfo; }
        }
        /// <summary>
        /// Both receive and send hold the same message type. Swapping their tags would silently
        /// move entries between the lists without any decoding error.
        /// </summary>
        private readonly List<S2CFriendApply> _receive = new List<S2CFriendApply>();
        [ProtoMember(4, Name = @"receive", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CFriendApply> receive
        {
            get { return _receive; }
        }
        private readonly List<S2CFriendApply> _send = new List<S2CFriendApply>();
        [ProtoMember(5, Name = @"send", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CFriendApply> send
        {
            get { return _send; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
