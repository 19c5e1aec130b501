/*
 * Holds a single optional string, uploadAuth, under tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAvatarUploadAuth")]
    public class S2CAvatarUploadAuth : IExtensible
    {
        /// <summary>
        /// An empty string equals the default, so it is not written; a reader sees "" both when the
        /// value was empty and when it was absent.
        /// </summary>
        private string _uploadAuth = "";
        [ProtoMember(1, IsRequired = false, Name = @"uploadAuth", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string uploadAuth
        {
            get { return _uploadAuth; }
            set { _uploadAuth = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
