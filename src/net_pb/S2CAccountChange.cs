/*
 * Reports an int result and roleLevel (tags 1 and 2) alongside two strings, roleName and
 * serverName (tags 3 and 4). Zero ints and empty strings match their DefaultValue and are skipped
 * when writing. After reading, any field that never arrived keeps its initial 0 or "".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAccountChange")]
    public class S2CAccountChange : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _roleLevel;
        [ProtoMember(2, IsRequired = false, Name = @"roleLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int roleLevel
        {
            get { return _roleLevel; }
            set { _roleLevel = value; }
        }
        private string _roleName = "";
        /// <summary>
        /// Tag 3 with the length-delimited wire type gives the key byte 0x1A, followed by the UTF-8
        /// byte length and then the bytes; a null value is not written either.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
        private string _serverName = "";
        [ProtoMember(4, IsRequired = false, Name = @"serverName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string serverName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
