/*
 * Holds one exchange-code submission as a protobuf-net message: the code text and its kind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// Uses an exchange code (type 1 typed by the player, 0 a marking code).
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SUseSerial")]
    public class C2SUseSerial : IExtensible
    {
        /// <summary>
        /// Starts as "" so an absent code reads back empty; an empty code is not written.
        /// </summary>
        private string _code = "";
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// As 0 is the default, a type-0 code carries no type field on the wire.
        /// </summary>
        private int _type;
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
