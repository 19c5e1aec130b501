/*
 * Protobuf-net message of three string fields in tags 1 to 3, each defaulting to empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// A mail written in the compose panel: the recipient's name, the subject and the body.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SMailSend")]
    public class C2SMailSend : IExtensible
    {
        private string _to = "";
        /// <summary>
        /// The recipient is a plain string, not a role id. An empty one equals the default and is
        /// not written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"to", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string to
        {
            get { return _to; }
            set { _to = value; }
        }
        private string _title = "";
        [ProtoMember(2, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _content = "";
        /// <summary>
        /// Strings go as length-prefixed UTF-8, so a long body grows the message by its encoded
        /// byte length.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// Fields not in this class are kept here rather than dropped.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
