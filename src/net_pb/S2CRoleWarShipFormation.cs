/*
 * Message with one repeated field of S2CWarShipFormation entries at tag 1, read and written by
 * protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRoleWarShipFormation")]
    public class S2CRoleWarShipFormation : IExtensible
    {
        /// <summary>
        /// Read-only and created up front, so the property is never null; protobuf-net adds decoded
        /// entries to this same list instead of replacing it.
        /// </summary>
        private readonly List<S2CWarShipFormation> _formation = new List<S2CWarShipFormation>();
        [ProtoMember(1, Name = @"formation", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CWarShipFormation> formation
        {
            get { return _formation; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
