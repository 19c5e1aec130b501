/*
 * Protobuf message describing one friend under tags 1–7: alliance tag, avatar and name strings, an
 * online flag, a 64-bit power, a 64-bit role id and an int vip level. S2CFriend holds a list of
 * these. Every member is optional and left off the wire when it equals its DefaultValue, so an
 * entry with all defaults and no extension data encodes to zero bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFriendInfo")]
    public class S2CFriendInfo : IExtensible
    {
        /// <summary>
        /// The attribute name keeps the capital T, which differs from S2CFriendBlock.allianceTag.
        /// Only tag 1 matters for decoding, so the casing has no effect on the wire.
        /// </summary>
        private string _alliance_Tag = "";
        [ProtoMember(1, IsRequired = false, Name = @"alliance_Tag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string alliance_Tag
        {
            get { return _alliance_Tag; }
            set { _alliance_Tag = value; }
        }
        private string _avatar = "";
        [ProtoMember(2, IsRequired = false, Name = @"avatar", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        private string _name = "";
        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// A bool with DataFormat.Default is written as a one-byte varint. False is the default and
        /// is not sent, so offline is the absent state.
        /// </summary>
        private bool _online;
        [ProtoMember(4, IsRequired = false, Name = @"online", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool online
        {
            get { return _online; }
            set { _online = value; }
        }
        /// <summary>
        /// Stored as a long, so a power above int range decodes without overflow.
        /// </summary>
        private long _power;
        [ProtoMember(5, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long power
        {
            get { return _power; }
            set { _power = value; }
        }
        private long _role_id;
        [ProtoMember(6, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private int _vip_level;
        [ProtoMember(7, IsRequired = false, Name = @"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
