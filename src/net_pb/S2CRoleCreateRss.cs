/*
 * Reports a bool isSuccess together with an optional PBRss sub-message in fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRoleCreateRss")]
    public class S2CRoleCreateRss : IExtensible
    {
        /// <summary>
        /// False is the default, so a false isSuccess is not written, and a message without field 1
        /// decodes as false.
        /// </summary>
        private bool _isSuccess;
        [ProtoMember(1, IsRequired = false, Name = @"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        /// <summary>
        /// Null until set. With DefaultValue(null) nothing is written for it, so a reader can get
        /// null and must check before use.
        /// </summary>
        private PBRss _rss = null;
        [ProtoMember(2, IsRequired = false, Name = @"rss", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBRss rss
        {
            get { return _rss; }
            set { _rss = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
