/*
 * Groups three optional strings, extend, extend1 and name, with an integer opt_type under tags 1
 * to 4; protobuf-net maps each property to its tag by reading these attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceOperate")]
    public class S2CAllianceOperate : IExtensible
    {
        private string _extend = "";
        [ProtoMember(1, IsRequired = false, Name = @"extend", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string extend
        {
            get { return _extend; }
            set { _extend = value; }
        }
        private string _extend1 = "";
        [ProtoMember(2, IsRequired = false, Name = @"extend1", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string extend1
        {
            get { return _extend1; }
            set { _extend1 = value; }
        }
        private string _name = "";
        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// opt_type is a plain varint, not zigzag: 5 takes one byte, but -1 is sign-extended to 64
        /// bits and takes ten.
        /// </summary>
        private int _opt_type;
        [ProtoMember(4, IsRequired = false, Name = @"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int opt_type
        {
            get { return _opt_type; }
            set { _opt_type = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net keeps fields with unknown tags here so they survive a re-serialize; with
        /// createIfMissing false this returns null until something has been stored.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
