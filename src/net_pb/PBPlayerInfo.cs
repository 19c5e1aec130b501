/*
 * Describes a player as a protobuf message of seven optional fields: three strings for alliance
 * tag, avatar and role name and four 64-bit integers for kills, power and two ids. Members are
 * numbered in alphabetical order of name, and each one left at its default is omitted when
 * written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBPlayerInfo")]
    public class PBPlayerInfo : IExtensible
    {
        private string _alliance_tag = "";
        [ProtoMember(1, IsRequired = false, Name = @"alliance_tag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string alliance_tag
        {
            get { return _alliance_tag; }
            set { _alliance_tag = value; }
        }
        private string _avatar = "";
        [ProtoMember(2, IsRequired = false, Name = @"avatar", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        /// <summary>
        /// kills and power are long, so values past int.MaxValue fit; each is a plain varint, so a
        /// power of 1,000,000 takes three bytes plus its one-byte tag.
        /// </summary>
        private long _kills;
        [ProtoMember(3, IsRequired = false, Name = @"kills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long kills
        {
            get { return _kills; }
            set { _kills = value; }
        }
        private long _power;
        [ProtoMember(4, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long power
        {
            get { return _power; }
            set { _power = value; }
        }
        /// <summary>
        /// role_id and user_id are two separate ids; a message may carry one without the other, and
        /// an absent one reads back as 0.
        /// </summary>
        private long _role_id;
        [ProtoMember(5, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private string _role_name = "";
        [ProtoMember(6, IsRequired = false, Name = @"role_name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        private long _user_id;
        [ProtoMember(7, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// Holds any fields beyond 1 to 7 read from the wire; passing createIfMissing true creates
        /// the store on first use.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
