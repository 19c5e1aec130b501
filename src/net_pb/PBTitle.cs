/*
 * Carries a role's title with its avatar, identity and alliance strings as an eight-field protobuf
 * message. allianceTag sits at field 1 and allianceName at field 8, and the wire order follows
 * those numbers. Any member equal to its default is left out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBTitle")]
    public class PBTitle : IExtensible
    {
        private string _allianceTag = "";
        [ProtoMember(1, IsRequired = false, Name = @"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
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
        private long _roleId;
        /// <summary>
        /// roleId here and userId at field 7 are independent longs; setting one neither fills nor
        /// checks the other.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private string _roleName = "";
        [ProtoMember(5, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
        private int _title;
        /// <summary>
        /// A title of 3 is written as 0x30 0x03, the tag being 6&lt;&lt;3|0 = 48.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int title
        {
            get { return _title; }
            set { _title = value; }
        }
        private long _userId;
        [ProtoMember(7, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        private string _allianceName = "";
        /// <summary>
        /// allianceName and allianceTag are independent strings; clearing one to "" drops only that
        /// field from the message.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        /// <summary>
        /// Created on demand by Extensible.GetExtensionObject and reused afterwards, so unknown
        /// fields read in are written back out.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
