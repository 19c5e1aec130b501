/*
 * Holds three int fields under tags 1 to 3, encoded as two's-complement varints, so a negative
 * value costs ten bytes on the wire. Each is left out of the output when it equals zero, its
 * declared default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CGridWarShip")]
    public class S2CGridWarShip : IExtensible
    {
        private int _gridId;
        [ProtoMember(1, IsRequired = false, Name = @"gridId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int gridId
        {
            get { return _gridId; }
            set { _gridId = value; }
        }
        private int _num;
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _warShipId;
        [ProtoMember(3, IsRequired = false, Name = @"warShipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int warShipId
        {
            get { return _warShipId; }
            set { _warShipId = value; }
        }
        /// <summary>
        /// Keeps fields whose tags this contract does not declare, so they survive a read and
        /// rewrite; it stays null until protobuf-net asks for it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
