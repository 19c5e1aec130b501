/*
 * Carries a single int code under tag 1 as a plain varint. A code of 0 equals the DefaultValue, so
 * it is not written and reads back as 0 when absent; 0 therefore cannot be sent as a distinct
 * value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAccountErrCode")]
    public class S2CAccountErrCode : IExtensible
    {
        private int _code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int code
        {
            get { return _code; }
            set { _code = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
