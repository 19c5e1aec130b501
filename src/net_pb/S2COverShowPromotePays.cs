/*
 * Wraps a repeated S2CPromotePay field, overShowPromotePay at tag 1, in a readonly list allocated
 * with the instance, so it is never null and an absent field leaves it empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2COverShowPromotePays")]
    public class S2COverShowPromotePays : IExtensible
    {
        private readonly List<S2CPromotePay> _overShowPromotePay = new List<S2CPromotePay>();
        [ProtoMember(1, Name = @"overShowPromotePay", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CPromotePay> overShowPromotePay
        {
            get { return _overShowPromotePay; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
