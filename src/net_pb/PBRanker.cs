/*
 * Describes one entry in a ranking as a protobuf message: alliance icon, name, tag and id, an
 * avatar, role id, role name and user id, and a 64-bit value. Fields are numbered 1 to 9 in
 * alphabetical order of name, each optional and omitted at its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBRanker")]
    public class PBRanker : IExtensible
    {
        /// <summary>
        /// The three aliance_ strings and allianceId are independent; an entry may carry any of
        /// them, for example a tag with allianceId 0, and decoding raises no error.
        /// </summary>
        private string _aliance_icon = "";
        [ProtoMember(1, IsRequired = false, Name = @"aliance_icon", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string aliance_icon
        {
            get { return _aliance_icon; }
            set { _aliance_icon = value; }
        }
        private string _aliance_name = "";
        [ProtoMember(2, IsRequired = false, Name = @"aliance_name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string aliance_name
        {
            get { return _aliance_name; }
            set { _aliance_name = value; }
        }
        private string _aliance_tag = "";
        [ProtoMember(3, IsRequired = false, Name = @"aliance_tag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string aliance_tag
        {
            get { return _aliance_tag; }
            set { _aliance_tag = value; }
        }
        /// <summary>
        /// allianceId, role_id, user_id and value are long and use plain varints, so a negative
        /// value costs ten bytes and a value of 0 is not written at all.
        /// </summary>
        private long _allianceId;
        [ProtoMember(4, IsRequired = false, Name = @"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }
        private string _avatar = "";
        [ProtoMember(5, IsRequired = false, Name = @"avatar", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        private long _role_id;
        [ProtoMember(6, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private string _role_name = "";
        [ProtoMember(7, IsRequired = false, Name = @"role_name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        private long _user_id;
        [ProtoMember(8, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// A reader gets 0 both for an explicit 0 and when field 9 is absent, so a zero value and a
        /// missing one look the same.
        /// </summary>
        private long _value;
        [ProtoMember(9, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// Collects fields outside 1 to 9 read from the wire, so re-serializing a decoded ranker
        /// keeps them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
