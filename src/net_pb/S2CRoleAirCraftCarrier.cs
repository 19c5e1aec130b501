/*
 * Wraps a repeated list of S2CAirCraftCarrier messages as field 1 of a protobuf message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRoleAirCraftCarrier")]
    public class S2CRoleAirCraftCarrier : IExtensible
    {
        /// <summary>
        /// Readonly and created at construction, so decoding fills this same list, and a missing
        /// field leaves it empty rather than null.
        /// </summary>
        private readonly List<S2CAirCraftCarrier> _airCraftCarriers = new List<S2CAirCraftCarrier>();
        [ProtoMember(1, Name = @"airCraftCarriers", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CAirCraftCarrier> airCraftCarriers
        {
            get { return _airCraftCarriers; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
