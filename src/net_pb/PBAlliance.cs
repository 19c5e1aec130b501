/*
 * Describes one alliance as a protobuf-net message: identity and display strings, gift progress,
 * power, a recruit state, a nested tower point and repeated lists of gifts, help requests and
 * members. Field numbers 1 to 14 fix the wire layout. Strings start as "" and the nested point as
 * null, and both defaults are omitted on write, so after a read an absent towerPoint is null while
 * an absent name is "".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAlliance")]
    public class PBAlliance : IExtensible
    {
        /// <summary>
        /// gift_exp is a long and gift_level an int; the contract stores both as given and derives
        /// neither from the other.
        /// </summary>
        private long _gift_exp;
        [ProtoMember(1, IsRequired = false, Name = @"gift_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long gift_exp
        {
            get { return _gift_exp; }
            set { _gift_exp = value; }
        }
        private int _gift_level;
        [ProtoMember(2, IsRequired = false, Name = @"gift_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int gift_level
        {
            get { return _gift_level; }
            set { _gift_level = value; }
        }
        /// <summary>
        /// gifts, helps and members are getter-only lists that protobuf-net appends to.
        /// PBAllianceGift declares no fields, so each gift entry holds only what lands in its
        /// extension store.
        /// </summary>
        private readonly List<PBAllianceGift> _gifts = new List<PBAllianceGift>();
        [ProtoMember(3, Name = @"gifts", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAllianceGift> gifts
        {
            get { return _gifts; }
        }
        private readonly List<PBAllianceHelpInfo> _helps = new List<PBAllianceHelpInfo>();
        [ProtoMember(4, Name = @"helps", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAllianceHelpInfo> helps
        {
            get { return _helps; }
        }
        /// <summary>
        /// Alliance id as a long varint; 0 is not written.
        /// </summary>
        private long _id;
        [ProtoMember(5, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Kept in the order the sender wrote; the contract does no sorting or de-duplication.
        /// </summary>
        private readonly List<PBAllianceMember> _members = new List<PBAllianceMember>();
        [ProtoMember(6, Name = @"members", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAllianceMember> members
        {
            get { return _members; }
        }
        private string _name = "";
        [ProtoMember(7, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// A long, so values beyond int range fit.
        /// </summary>
        private long _power;
        [ProtoMember(8, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long power
        {
            get { return _power; }
            set { _power = value; }
        }
        /// <summary>
        /// Raw int with no enum bound to it here, so any value passes through.
        /// </summary>
        private int _recruit_state;
        [ProtoMember(9, IsRequired = false, Name = @"recruit_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int recruit_state
        {
            get { return _recruit_state; }
            set { _recruit_state = value; }
        }
        /// <summary>
        /// The contract applies no length or character rules to symbol or tag.
        /// </summary>
        private string _symbol = "";
        [ProtoMember(10, IsRequired = false, Name = @"symbol", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }
        private string _tag = "";
        [ProtoMember(11, IsRequired = false, Name = @"tag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        /// <summary>
        /// Nested PBPoint that stays null when field 12 is absent, so readers must check for null.
        /// </summary>
        private PBPoint _towerPoint = null;
        [ProtoMember(12, IsRequired = false, Name = @"towerPoint", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint towerPoint
        {
            get { return _towerPoint; }
            set { _towerPoint = value; }
        }
        /// <summary>
        /// desc and color are plain strings defaulting to ""; an empty value is not written.
        /// </summary>
        private string _desc = "";
        [ProtoMember(13, IsRequired = false, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private string _color = "";
        [ProtoMember(14, IsRequired = false, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string color
        {
            get { return _color; }
            set { _color = value; }
        }
        /// <summary>
        /// Keeps fields with undeclared numbers so a read and re-write does not drop them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
