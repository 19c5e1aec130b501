/*
 * Protobuf message with two repeated lists, members (tag 1) and role ids (tag 2). Nothing here
 * links them by position, so their lengths can differ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFightTeam")]
    public class S2CFightTeam : IExtensible
    {
        private readonly List<S2CFightMember> _member = new List<S2CFightMember>();
        [ProtoMember(1, Name = @"member", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CFightMember> member
        {
            get { return _member; }
        }
        /// <summary>
        /// IsPacked is not set, so each long is its own tag-2 varint. Decoding appends in wire
        /// order.
        /// </summary>
        private readonly List<long> _roleId = new List<long>();
        [ProtoMember(2, Name = @"roleId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<long> roleId
        {
            get { return _roleId; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
