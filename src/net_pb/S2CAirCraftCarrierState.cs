/*
 * Pairs a produceId (tag 1) with a state (tag 2), both int and written as plain varints. A zero in
 * either field equals the DefaultValue and is left off the wire, so a message with both zero
 * carries no field bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAirCraftCarrierState")]
    public class S2CAirCraftCarrierState : IExtensible
    {
        private int _produceId;
        [ProtoMember(1, IsRequired = false, Name = @"produceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int produceId
        {
            get { return _produceId; }
            set { _produceId = value; }
        }
        private int _state;
        /// <summary>
        /// The key byte for tag 2 is 0x10, so a state of 3 is written as 0x10 0x03.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
