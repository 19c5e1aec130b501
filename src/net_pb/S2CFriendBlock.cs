/*
 * Protobuf message for one blocked entry: alliance tag, name and a 64-bit role id under tags 1–3.
 * S2CFriend holds a list of these.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFriendBlock")]
    public class S2CFriendBlock : IExtensible
    {
        /// <summary>
        /// The strings start as "" to match their DefaultValue. An unset tag or name is omitted on
        /// write, and an absent one reads back as "".
        /// </summary>
        private string _allianceTag = "";
        [ProtoMember(1, IsRequired = false, Name = @"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// An id of 0 is omitted. A negative id costs ten bytes as a TwosComplement varint.
        /// </summary>
        private long _roleId;
        [ProtoMember(3, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
