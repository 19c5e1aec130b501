/*
 * Holds two directory strings, androidDir and iosDir, and three integers, canVersion, hintCount
 * and mustVersion, each optional. Tag numbers, not property names, identify the fields on the
 * wire, so renaming a property is harmless but changing a number breaks decoding of existing
 * payloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CCDNVersion")]
    public class S2CCDNVersion : IExtensible
    {
        /// <summary>
        /// An empty directory string is not sent and reads back as "", not null, because the field
        /// initializer sets it before decoding.
        /// </summary>
        private string _androidDir = "";
        [ProtoMember(1, IsRequired = false, Name = @"androidDir", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string androidDir
        {
            get { return _androidDir; }
            set { _androidDir = value; }
        }
        /// <summary>
        /// canVersion and mustVersion are plain int varints; a value of 0 is omitted, so a receiver
        /// reads 0 for a missing version.
        /// </summary>
        private int _canVersion;
        [ProtoMember(2, IsRequired = false, Name = @"canVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int canVersion
        {
            get { return _canVersion; }
            set { _canVersion = value; }
        }
        /// <summary>
        /// hintCount also defaults to 0 and is left off the wire at that value.
        /// </summary>
        private int _hintCount;
        [ProtoMember(3, IsRequired = false, Name = @"hintCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int hintCount
        {
            get { return _hintCount; }
            set { _hintCount = value; }
        }
        private string _iosDir = "";
        [ProtoMember(4, IsRequired = false, Name = @"iosDir", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string iosDir
        {
            get { return _iosDir; }
            set { _iosDir = value; }
        }
        private int _mustVersion;
        [ProtoMember(5, IsRequired = false, Name = @"mustVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int mustVersion
        {
            get { return _mustVersion; }
            set { _mustVersion = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
