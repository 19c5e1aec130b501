/*
 * Pairs an optional PBPoint sub-message with an integer endTime as protobuf fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPirateCD")]
    public class S2CPirateCD : IExtensible
    {
        /// <summary>
        /// Starts null, and DefaultValue(null) means no nested message is written while unset;
        /// readers must check point for null before using it.
        /// </summary>
        private PBPoint _point = null;
        [ProtoMember(1, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint point
        {
            get { return _point; }
            set { _point = value; }
        }
        /// <summary>
        /// Encoded as a two's-complement varint, so a negative value takes ten bytes on the wire.
        /// </summary>
        private int _endTime;
        [ProtoMember(2, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
