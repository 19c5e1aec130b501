/*
 * Describes one item as a protobuf message: four scalar fields plus two optional nested messages,
 * plane (a PBPlaneInfo) and equip. Every member is optional, and a member left at its default is
 * left off the wire, so a reader cannot tell an explicit zero or false from an absent field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBItem")]
    public class PBItem : IExtensible
    {
        private int _destroy_time;
        [ProtoMember(1, IsRequired = false, Name = @"destroy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int destroy_time
        {
            get { return _destroy_time; }
            set { _destroy_time = value; }
        }
        private bool _is_new;
        /// <summary>
        /// Only true is written; false equals the DefaultValue and is omitted, and an absent field
        /// reads back as false.
        /// </summary>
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
        /// <summary>
        /// Stays null unless the sender set it; a reader gets null when field 5 is absent, so
        /// callers must check before use.
        /// </summary>
        private PBPlaneInfo _plane = null;
        [ProtoMember(5, IsRequired = false, Name = @"plane", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPlaneInfo plane
        {
            get { return _plane; }
            set { _plane = value; }
        }
        private PBEquipInfo _equip = null;
        /// <summary>
        /// Set on an equipment item: which equipment it is, its quality and level. Null on any other
        /// item.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"equip", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBEquipInfo equip
        {
            get { return _equip; }
            set { _equip = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Keeps fields with numbers other than 1 to 6 that arrive on the wire, so re-serializing
        /// an item passes them on instead of dropping them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
