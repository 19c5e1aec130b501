/*
 * Protobuf-net message with three numeric fields: a group id, a long argId and a count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// Asks the next mails of a group, after the count the client already holds.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SMailLoadMore")]
    public class C2SMailLoadMore : IExtensible
    {
        private int _groupId;
        [ProtoMember(1, IsRequired = false, Name = @"groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int groupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }
        private long _argId;
        /// <summary>
        /// argId is a long, so it takes values past the int range. Like the other two fields, 0 is
        /// its default and is not sent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"argId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long argId
        {
            get { return _argId; }
            set { _argId = value; }
        }
        private int _count;
        /// <summary>
        /// A count of 0 and an absent count decode the same, so asking from the start needs no
        /// special case.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
