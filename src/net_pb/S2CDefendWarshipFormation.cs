/*
 * Protobuf message carrying two nested messages, a repeated list of key-value pairs and a role id
 * under tags 1–4. protobuf-net reads and writes it through the attributes. Optional members that
 * equal their DefaultValue are left off the wire, so a receiver sees null or 0 for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CDefendWarshipFormation")]
    public class S2CDefendWarshipFormation : IExtensible
    {
        private S2CAirCraftCarrier _aircraftCarrier = null;
        [ProtoMember(1, IsRequired = false, Name = @"aircraftCarrier", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CAirCraftCarrier aircraftCarrier
        {
            get { return _aircraftCarrier; }
            set { _aircraftCarrier = value; }
        }
        private S2CWarShipFormation _defendWarShipFormation = null;
        [ProtoMember(2, IsRequired = false, Name = @"defendWarShipFormation", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CWarShipFormation defendWarShipFormation
        {
            get { return _defendWarShipFormation; }
            set { _defendWarShipFormation = value; }
        }
        /// <summary>
        /// The list is readonly and has no setter, so deserialization appends decoded entries into
        /// this instance. Merging a second message into the same object adds to the items rather
        /// than replacing them.
        /// </summary>
        private readonly List<PBIntKeyValue> _prepare = new List<PBIntKeyValue>();
        [ProtoMember(3, Name = @"prepare", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> prepare
        {
            get { return _prepare; }
        }
        private long _roleId;
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative id takes ten bytes. A roleId of 0
        /// equals the default and is never sent.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
