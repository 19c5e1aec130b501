using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CTranslateText")]
    public class S2CTranslateText : IExtensible
    {
        /// <summary>
        /// Initialized to empty so the getter returns "" rather than null when the sender left tag
        /// 1 out.
        /// </summary>
        private string _targetText = "";
        [ProtoMember(1, IsRequired = false, Name = @"targetText", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string targetText
        {
            get { return _targetText; }
            set { _targetText = value; }
        }
        private long _textId;
        /// <summary>
        /// A long encoded as a varint; 0 counts as unset and is not sent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"textId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long textId
        {
            get { return _textId; }
            set { _textId = value; }
        }
        private int _textType;
        [ProtoMember(3, IsRequired = false, Name = @"textType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int textType
        {
            get { return _textType; }
            set { _textType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
