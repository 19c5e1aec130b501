/*
 * Carries overTime and promotePayId as protobuf fields 1 and 2, names that S2CPromotePay also uses
 * but at tags 6 and 7.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRemovePromotePay")]
    public class S2CRemovePromotePay : IExtensible
    {
        private int _overTime;
        [ProtoMember(1, IsRequired = false, Name = @"overTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int overTime
        {
            get { return _overTime; }
            set { _overTime = value; }
        }
        /// <summary>
        /// The tags here differ from those in S2CPromotePay, so copying between the two must go by
        /// property, not by raw field number.
        /// </summary>
        private int _promotePayId;
        [ProtoMember(2, IsRequired = false, Name = @"promotePayId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int promotePayId
        {
            get { return _promotePayId; }
            set { _promotePayId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
