/*
 * Protobuf-net message with one command name and a repeated list of string arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// A GM command and its arguments.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGmCommand")]
    public class C2SGmCommand : IExtensible
    {
        private string _command = "";
        /// <summary>
        /// An empty command equals the default and is not written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"command", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string command
        {
            get { return _command; }
            set { _command = value; }
        }
        /// <summary>
        /// The list is get-only and created with the object: callers add arguments to it, and
        /// decoding appends to it. An empty list puts nothing on the wire.
        /// </summary>
        private readonly List<string> _args = new List<string>();
        [ProtoMember(2, Name = @"args", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> args
        {
            get { return _args; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
