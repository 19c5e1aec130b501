/*
 * Describes a role summary entry as a protobuf message of 19 optional fields covering alliance,
 * avatar, position, timing, state and server values, written and read by protobuf-net by field
 * number. Field numbers follow declaration order, ending with leftCount, countryFlag and serverId
 * at 17 to 19. Any member equal to its default is left out. Fields outside the contract are kept
 * in the extension object and written back with the rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBRss")]
    public class PBRss : IExtensible
    {
        /// <summary>
        /// An allianceId of 0 equals the default and is not written, so a reader sees the same 0
        /// whether the sender left it unset or set 0 explicitly.
        /// </summary>
        private long _allianceId;
        [ProtoMember(1, IsRequired = false, Name = @"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }
        private string _allianceName = "";
        [ProtoMember(2, IsRequired = false, Name = @"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        private string _allianceTag = "";
        [ProtoMember(3, IsRequired = false, Name = @"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }
        private string _avatar = "";
        [ProtoMember(4, IsRequired = false, Name = @"avatar", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        private string _avatarCustom = "";
        [ProtoMember(5, IsRequired = false, Name = @"avatarCustom", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string avatarCustom
        {
            get { return _avatarCustom; }
            set { _avatarCustom = value; }
        }
        /// <summary>
        /// curTime and targetTime are separate optional varints; a value such as 1000 is written as
        /// 0xE8 0x07 after its tag, and a 0 in either is dropped.
        /// </summary>
        private int _curTime;
        [ProtoMember(6, IsRequired = false, Name = @"curTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int curTime
        {
            get { return _curTime; }
            set { _curTime = value; }
        }
        private int _level;
        [ProtoMember(7, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Stays null unless field 8 is present; on read, a present field merges into any PBPoint
        /// already assigned here.
        /// </summary>
        private PBPoint _point = null;
        [ProtoMember(8, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint point
        {
            get { return _point; }
            set { _point = value; }
        }
        private long _roleId;
        [ProtoMember(9, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private string _roleName = "";
        [ProtoMember(10, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
        private int _state;
        [ProtoMember(11, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _targetTime;
        [ProtoMember(12, IsRequired = false, Name = @"targetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int targetTime
        {
            get { return _targetTime; }
            set { _targetTime = value; }
        }
        private int _title;
        [ProtoMember(13, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// The wire carries only numbers, so type here (field 14) and type in PBRoleData (field 1)
        /// are unrelated despite the shared name.
        /// </summary>
        private int _type;
        [ProtoMember(14, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _wonderId;
        [ProtoMember(15, IsRequired = false, Name = @"wonderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int wonderId
        {
            get { return _wonderId; }
            set { _wonderId = value; }
        }
        private int _wonderNextOpenTime;
        [ProtoMember(16, IsRequired = false, Name = @"wonderNextOpenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int wonderNextOpenTime
        {
            get { return _wonderNextOpenTime; }
            set { _wonderNextOpenTime = value; }
        }
        /// <summary>
        /// Field 17's tag, 17&lt;&lt;3|0 = 136, takes two bytes (0x88 0x01), as do the tags of 18
        /// and 19; only fields 1 to 15 fit a one-byte tag.
        /// </summary>
        private long _leftCount;
        [ProtoMember(17, IsRequired = false, Name = @"leftCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long leftCount
        {
            get { return _leftCount; }
            set { _leftCount = value; }
        }
        private string _countryFlag = "";
        /// <summary>
        /// countryFlag is length-delimited, so its tag is 18&lt;&lt;3|2 = 146, written as 0x92
        /// 0x01, followed by the byte length and the UTF-8 text.
        /// </summary>
        [ProtoMember(18, IsRequired = false, Name = @"countryFlag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string countryFlag
        {
            get { return _countryFlag; }
            set { _countryFlag = value; }
        }
        private int _serverId;
        [ProtoMember(19, IsRequired = false, Name = @"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// The shared buffer is created on first request with createIfMissing true, and is how
        /// unknown fields round-trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
