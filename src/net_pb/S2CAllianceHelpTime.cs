/*
 * Describes one help action: the helper's name as a string (tag 1), an int opt_type (tag 2), and
 * two 64-bit ids, role_id (tag 3) and help_id (tag 4). Every field defaults to 0 or "" and is
 * omitted at that value, so an absent id reads back as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceHelpTime")]
    public class S2CAllianceHelpTime : IExtensible
    {
        private string _helperName = "";
        [ProtoMember(1, IsRequired = false, Name = @"helperName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string helperName
        {
            get { return _helperName; }
            set { _helperName = value; }
        }
        private int _opt_type;
        [ProtoMember(2, IsRequired = false, Name = @"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int opt_type
        {
            get { return _opt_type; }
            set { _opt_type = value; }
        }
        /// <summary>
        /// The tag numbers here do not follow the property names in alphabetical order. Only the
        /// tag decides how a field is read, so renaming a property is harmless, but changing a tag
        /// breaks agreement with whatever sends or reads this message.
        /// </summary>
        private long _role_id;
        [ProtoMember(3, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private long _help_id;
        [ProtoMember(4, IsRequired = false, Name = @"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long help_id
        {
            get { return _help_id; }
            set { _help_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
