/*
 * Holds a translation request for one chat message as a protobuf-net message: a kind, the chat
 * message id and the target language. Fields equal to 0 or "" are not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// Asks the translation of a chat message into a language.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2STranslateText")]
    public class C2STranslateText : IExtensible
    {
        /// <summary>
        /// Plain int; 0 is the default and is then not sent.
        /// </summary>
        private int _type;
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Chat message id as a long varint.
        /// </summary>
        private long _chatId;
        [ProtoMember(2, IsRequired = false, Name = @"chatId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long chatId
        {
            get { return _chatId; }
            set { _chatId = value; }
        }
        /// <summary>
        /// Free-form language string; the contract checks no format, and an empty value is omitted.
        /// </summary>
        private string _language = "";
        [ProtoMember(3, IsRequired = false, Name = @"language", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string language
        {
            get { return _language; }
            set { _language = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
