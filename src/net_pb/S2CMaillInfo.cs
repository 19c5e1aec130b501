/*
 * Defines a seventeen-field message combining a repeated string list, a nested PBMailAccessory,
 * long and int scalars, bools and strings, each under a fixed tag from 1 to 17. S2CGroupMail holds
 * a list of these. Scalars and strings equal to their DefaultValue are not written, and the nested
 * accessory is written only when non-null, so a reader must treat null, zero, false and empty as
 * absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CMaillInfo")]
    public class S2CMaillInfo : IExtensible
    {
        /// <summary>
        /// Readonly and created empty, so it is never null; each string sent under tag 1 is added
        /// as one element, in wire order.
        /// </summary>
        private readonly List<string> _params = new List<string>();
        /// <summary>
        /// The property needs the @ prefix because params is a C# keyword; the wire name set in the
        /// attribute stays params, tag 1.
        /// </summary>
        [ProtoMember(1, Name = @"params", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<string> @params
        {
            get { return _params; }
        }
        /// <summary>
        /// Null until a tag-2 value arrives; code reading accessory must check for null, because an
        /// absent field leaves it unset.
        /// </summary>
        private PBMailAccessory _accessory = null;
        [ProtoMember(2, IsRequired = false, Name = @"accessory", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBMailAccessory accessory
        {
            get { return _accessory; }
            set { _accessory = value; }
        }
        /// <summary>
        /// Long scalar under tag 3; negative values still encode, using the maximum ten-byte
        /// varint.
        /// </summary>
        private long _arg;
        [ProtoMember(3, IsRequired = false, Name = @"arg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long arg
        {
            get { return _arg; }
            set { _arg = value; }
        }
        private int _branch_type;
        [ProtoMember(4, IsRequired = false, Name = @"branch_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int branch_type
        {
            get { return _branch_type; }
            set { _branch_type = value; }
        }
        private string _content = "";
        [ProtoMember(5, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private string _from = "";
        [ProtoMember(6, IsRequired = false, Name = @"from", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string from
        {
            get { return _from; }
            set { _from = value; }
        }
        private string _from_alliance = "";
        [ProtoMember(7, IsRequired = false, Name = @"from_alliance", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string from_alliance
        {
            get { return _from_alliance; }
            set { _from_alliance = value; }
        }
        private string _from_avatar = "";
        [ProtoMember(8, IsRequired = false, Name = @"from_avatar", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string from_avatar
        {
            get { return _from_avatar; }
            set { _from_avatar = value; }
        }
        private int _group;
        [ProtoMember(9, IsRequired = false, Name = @"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        /// <summary>
        /// have_reward and need_change use DataFormat.Default, the plain 0-or-1 varint for bools,
        /// and are only written when true.
        /// </summary>
        private bool _have_reward;
        [ProtoMember(10, IsRequired = false, Name = @"have_reward", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool have_reward
        {
            get { return _have_reward; }
            set { _have_reward = value; }
        }
        /// <summary>
        /// A long id encoded as a two's-complement varint; a value of zero is indistinguishable on
        /// the wire from an id never set.
        /// </summary>
        private long _id;
        [ProtoMember(11, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _mark;
        [ProtoMember(12, IsRequired = false, Name = @"mark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int mark
        {
            get { return _mark; }
            set { _mark = value; }
        }
        private bool _need_change;
        [ProtoMember(13, IsRequired = false, Name = @"need_change", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool need_change
        {
            get { return _need_change; }
            set { _need_change = value; }
        }
        private int _state;
        [ProtoMember(14, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Plain int scalar under tag 15; like the other ints here, zero is its default and is
        /// omitted on write.
        /// </summary>
        private int _time;
        [ProtoMember(15, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private string _title = "";
        [ProtoMember(16, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _to_avatar = "";
        [ProtoMember(17, IsRequired = false, Name = @"to_avatar", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string to_avatar
        {
            get { return _to_avatar; }
            set { _to_avatar = value; }
        }
        /// <summary>
        /// Holds tags outside 1 to 17 that arrive on the wire, so a field added on one side is not
        /// lost on a round trip through the other.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
