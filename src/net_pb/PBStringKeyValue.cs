/*
 * Pairs a key string and a value string as fields 1 and 2, each omitted when empty. An entry with
 * an empty key still serialises, and reads back with key "", the same as one that never set it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBStringKeyValue")]
    public class PBStringKeyValue : IExtensible
    {
        private string _key = "";
        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private string _value = "";
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
