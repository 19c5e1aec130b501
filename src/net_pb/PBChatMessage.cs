/*
 * Holds one chat entry as a protobuf-net message with 21 optional fields at tags 1 to 21. These
 * cover the sender's identity and appearance strings, ids for the chat, the target role, a mail
 * and a user, the text content, a type, a timestamp and VIP state. Besides the plain content
 * string it carries a display_type int plus a repeated int list and a repeated string list, stored
 * as received with no relation enforced here. PBChatRecord collects these messages into a list.
 * Scalars at their defaults are skipped when encoding, and both lists start empty, so decoding
 * always yields non-null collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBChatMessage")]
    public class PBChatMessage : IExtensible
    {
        /// <summary>
        /// Encoding matches members by tag number, so a C# property can be renamed without changing
        /// the bytes, while the Name string keeps the spelling shown, such as aliance_tag, isfinsh
        /// or lanuage.
        /// </summary>
        private string _aliance_tag = "";
        [ProtoMember(1, IsRequired = false, Name = @"aliance_tag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string aliance_tag
        {
            get { return _aliance_tag; }
            set { _aliance_tag = value; }
        }
        private string _avatar = "";
        [ProtoMember(2, IsRequired = false, Name = @"avatar", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        private string _avatarCustom = "";
        [ProtoMember(3, IsRequired = false, Name = @"avatarCustom", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string avatarCustom
        {
            get { return _avatarCustom; }
            set { _avatarCustom = value; }
        }
        /// <summary>
        /// chatId and the other long ids are written as plain varints; a zero id is not written and
        /// reads back as zero.
        /// </summary>
        private long _chatId;
        [ProtoMember(4, IsRequired = false, Name = @"chatId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long chatId
        {
            get { return _chatId; }
            set { _chatId = value; }
        }
        private long _chatToRole;
        [ProtoMember(5, IsRequired = false, Name = @"chatToRole", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long chatToRole
        {
            get { return _chatToRole; }
            set { _chatToRole = value; }
        }
        private string _content = "";
        [ProtoMember(6, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private string _country_flag = "";
        [ProtoMember(7, IsRequired = false, Name = @"country_flag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string country_flag
        {
            get { return _country_flag; }
            set { _country_flag = value; }
        }
        /// <summary>
        /// Repeated int at tag 8 without IsPacked, so each element is written with its own tag and
        /// varint. With no setter, merging another message into the same instance appends to this
        /// list rather than replacing it.
        /// </summary>
        private readonly List<int> _display_content = new List<int>();
        [ProtoMember(8, Name = @"display_content", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> display_content
        {
            get { return _display_content; }
        }
        /// <summary>
        /// Repeated string at tag 9, written as one length-prefixed entry per item; order is kept
        /// as written, and an empty list writes nothing.
        /// </summary>
        private readonly List<string> _display_param = new List<string>();
        [ProtoMember(9, Name = @"display_param", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<string> display_param
        {
            get { return _display_param; }
        }
        /// <summary>
        /// display_type is a plain int; zero is the default and is omitted, so it cannot be told
        /// apart from an unset type.
        /// </summary>
        private int _display_type;
        [ProtoMember(10, IsRequired = false, Name = @"display_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int display_type
        {
            get { return _display_type; }
            set { _display_type = value; }
        }
        /// <summary>
        /// A bool is written as a varint 0 or 1; false equals the default and is omitted.
        /// </summary>
        private bool _isfinsh;
        [ProtoMember(11, IsRequired = false, Name = @"isfinsh", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool isfinsh
        {
            get { return _isfinsh; }
            set { _isfinsh = value; }
        }
        private string _lanuage = "";
        [ProtoMember(12, IsRequired = false, Name = @"lanuage", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string lanuage
        {
            get { return _lanuage; }
            set { _lanuage = value; }
        }
        private long _mail_id;
        [ProtoMember(13, IsRequired = false, Name = @"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long mail_id
        {
            get { return _mail_id; }
            set { _mail_id = value; }
        }
        private long _role_id;
        [ProtoMember(14, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private string _role_name = "";
        [ProtoMember(15, IsRequired = false, Name = @"role_name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        /// <summary>
        /// time is a 64-bit value with no unit fixed here; zero is skipped on write.
        /// </summary>
        private long _time;
        [ProtoMember(16, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        private int _titleId;
        [ProtoMember(17, IsRequired = false, Name = @"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int titleId
        {
            get { return _titleId; }
            set { _titleId = value; }
        }
        private int _type;
        [ProtoMember(18, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private long _userId;
        [ProtoMember(19, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        private bool _vipActive;
        [ProtoMember(20, IsRequired = false, Name = @"vipActive", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool vipActive
        {
            get { return _vipActive; }
            set { _vipActive = value; }
        }
        /// <summary>
        /// vip_level and vipActive are separate fields, so a level can be nonzero while vipActive
        /// is false; nothing here ties them together.
        /// </summary>
        private int _vip_level;
        [ProtoMember(21, IsRequired = false, Name = @"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        /// <summary>
        /// Keeps unknown tags from the stream so they are re-emitted when this message is encoded
        /// again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
