/*
 * Describes five fields: strings allianceTag and roleName, ints level and title, and a long power,
 * at tags 1 to 5. Strings default to empty rather than null and numbers to zero, and any field
 * equal to its default is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2COtherAttbrInfo")]
    public class S2COtherAttbrInfo : IExtensible
    {
        private string _allianceTag = "";
        [ProtoMember(1, IsRequired = false, Name = @"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }
        private int _level;
        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// power is a long while level and title are ints, so it carries 64-bit values; on the wire
        /// all three share the varint encoding, with zero omitted.
        /// </summary>
        private long _power;
        [ProtoMember(3, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long power
        {
            get { return _power; }
            set { _power = value; }
        }
        private string _roleName = "";
        [ProtoMember(4, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
        /// <summary>
        /// title is an int here, unlike the string title in S2CMaillInfo; the two messages declare
        /// it independently.
        /// </summary>
        private int _title;
        [ProtoMember(5, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int title
        {
            get { return _title; }
            set { _title = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
