/*
 * Describes five scalar fields, tagged 1 to 5, of which four are ints and is_new is a bool. A
 * field set to its default, zero or false, is not written, so a receiver cannot tell an explicit
 * zero from an absent field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CItemUpdate")]
    public class S2CItemUpdate : IExtensible
    {
        private int _destroy_time;
        [ProtoMember(1, IsRequired = false, Name = @"destroy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int destroy_time
        {
            get { return _destroy_time; }
            set { _destroy_time = value; }
        }
        /// <summary>
        /// Uses DataFormat.Default because a bool has one wire form, a varint of 0 or 1; false is
        /// the default and is therefore never sent.
        /// </summary>
        private bool _is_new;
        [ProtoMember(2, IsRequired = false, Name = @"is_new", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool is_new
        {
            get { return _is_new; }
            set { _is_new = value; }
        }
        private int _item_id;
        [ProtoMember(3, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private int _num;
        [ProtoMember(4, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _type;
        [ProtoMember(5, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Lazily created holder for unknown fields; GetExtensionObject passes it by ref so the
        /// library can assign it in place.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
