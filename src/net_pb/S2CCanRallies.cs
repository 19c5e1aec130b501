/*
 * Gives a rally count, an optional PBPoint, a rallyId and a rallyType in one message, under tags 1
 * to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CCanRallies")]
    public class S2CCanRallies : IExtensible
    {
        /// <summary>
        /// A canRallyNum of 0 is the default and is not written.
        /// </summary>
        private int _canRallyNum;
        [ProtoMember(1, IsRequired = false, Name = @"canRallyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int canRallyNum
        {
            get { return _canRallyNum; }
            set { _canRallyNum = value; }
        }
        /// <summary>
        /// point is a nested message; it stays null when tag 2 is missing, and setting it to null
        /// drops it from the output, so check for null before reading its fields.
        /// </summary>
        private PBPoint _point = null;
        [ProtoMember(2, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint point
        {
            get { return _point; }
            set { _point = value; }
        }
        /// <summary>
        /// rallyId and rallyType are plain varints; a negative value costs ten bytes on the wire.
        /// </summary>
        private int _rallyId;
        [ProtoMember(3, IsRequired = false, Name = @"rallyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rallyId
        {
            get { return _rallyId; }
            set { _rallyId = value; }
        }
        private int _rallyType;
        [ProtoMember(4, IsRequired = false, Name = @"rallyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rallyType
        {
            get { return _rallyType; }
            set { _rallyType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
