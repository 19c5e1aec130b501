using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRsses")]
    public class S2CRsses : IExtensible
    {
        private int _universeWarUnlokId;
        [ProtoMember(1, IsRequired = false, Name = @"universeWarUnlokId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int universeWarUnlokId
        {
            get { return _universeWarUnlokId; }
            set { _universeWarUnlokId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
