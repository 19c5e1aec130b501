/*
 * Protobuf message carrying one 64-bit invite_id under tag 1; it is the element type of the
 * receive and send lists in S2CFriend. An invite_id of 0 is not written, leaving an empty message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFriendApply")]
    public class S2CFriendApply : IExtensible
    {
        private long _invite_id;
        [ProtoMember(1, IsRequired = false, Name = @"invite_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long invite_id
        {
            get { return _invite_id; }
            set { _invite_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
