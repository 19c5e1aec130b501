/*
 * Holds one condition record as a protobuf message: a float cost, a string goodsId and an integer
 * type in fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPromotePayCond")]
    public class S2CPromotePayCond : IExtensible
    {
        /// <summary>
        /// A fixed 4-byte float held at single precision, so 19.99 comes back as the nearest float
        /// rather than exactly 19.99.
        /// </summary>
        private float _cost;
        [ProtoMember(1, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        /// <summary>
        /// Defaults to an empty string, so goodsId is non-null unless a caller assigns null.
        /// </summary>
        private string _goodsId = "";
        [ProtoMember(2, IsRequired = false, Name = @"goodsId", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string goodsId
        {
            get { return _goodsId; }
            set { _goodsId = value; }
        }
        private int _type;
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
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
