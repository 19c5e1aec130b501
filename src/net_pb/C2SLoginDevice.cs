/*
 * Protobuf-net message holding a login mode number and a device code string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// The login request: the login mode and the code the server keeps the account under.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SLoginDevice")]
    public class C2SLoginDevice : IExtensible
    {
        private int _loginMode;
        /// <summary>
        /// Tag 1 is sent as a varint. A mode of 0 matches the default and is not written, so the
        /// server sees it only as absent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"loginMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int loginMode
        {
            get { return _loginMode; }
            set { _loginMode = value; }
        }
        private string _deviceCode = "";
        /// <summary>
        /// Tag 2; the empty string default means an empty code is left out too.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"deviceCode", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string deviceCode
        {
            get { return _deviceCode; }
            set { _deviceCode = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
