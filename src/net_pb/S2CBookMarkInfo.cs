/*
 * Describes one bookmark as type, id, x, y and name under tags 1 to 5; S2CBookmark carries a list
 * of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CBookMarkInfo")]
    public class S2CBookMarkInfo : IExtensible
    {
        /// <summary>
        /// A type or id of 0 is not sent, so the receiver cannot tell 0 from missing.
        /// </summary>
        private int _type;
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// x and y are plain varints: a coordinate of 127 fits in one byte, 128 needs two, and any
        /// negative value takes ten.
        /// </summary>
        private int _x;
        [ProtoMember(3, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        [ProtoMember(4, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// name defaults to "" and is then omitted; a non-empty name is written as a UTF-8,
        /// length-prefixed field.
        /// </summary>
        private string _name = "";
        [ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Any tag above 5 in the payload is kept here and written back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
