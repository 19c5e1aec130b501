/*
 * Protobuf message carrying a single int troopId under tag 1; S2CFightTeam holds a list of these.
 * A troopId of 0 is not written, so such a member encodes as an empty message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFightMember")]
    public class S2CFightMember : IExtensible
    {
        private int _troopId;
        [ProtoMember(1, IsRequired = false, Name = @"troopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int troopId
        {
            get { return _troopId; }
            set { _troopId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
