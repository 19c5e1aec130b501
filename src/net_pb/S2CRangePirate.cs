/*
 * Carries a repeated list of PBPoint messages as field 1 of a protobuf message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRangePirate")]
    public class S2CRangePirate : IExtensible
    {
        /// <summary>
        /// Never null. Several points arrive as several tag-1 entries, and the list order follows
        /// the wire order.
        /// </summary>
        private readonly List<PBPoint> _points = new List<PBPoint>();
        [ProtoMember(1, Name = @"points", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBPoint> points
        {
            get { return _points; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
