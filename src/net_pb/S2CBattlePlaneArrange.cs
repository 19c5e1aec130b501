/*
 * A protobuf-net message with a repeated PBIntPlaneInfo list at tag 1 and an integer produceId at
 * tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// The planes now on one carrier (produceId), one entry per deck grid, after an arrange or
    /// cancel request.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CBattlePlaneArrange")]
    public class S2CBattlePlaneArrange : IExtensible
    {
        /// <summary>
        /// Filled in place by the deserializer; its count is however many plane entries the payload
        /// held, and zero entries leave it empty rather than null.
        /// </summary>
        private readonly List<PBIntPlaneInfo> _battlePlane = new List<PBIntPlaneInfo>();
        [ProtoMember(1, Name = @"battlePlane", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntPlaneInfo> battlePlane
        {
            get { return _battlePlane; }
        }
        /// <summary>
        /// A produceId of 0 is the default and is not sent, so 0 and missing read the same.
        /// </summary>
        private int _produceId;
        [ProtoMember(2, IsRequired = false, Name = @"produceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int produceId
        {
            get { return _produceId; }
            set { _produceId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
