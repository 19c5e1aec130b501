/*
 * Wraps one optional PBWatchTarget message as field 1 and carries it over protobuf-net. A null
 * target writes nothing. Fields this class does not declare are kept in the extension object, so
 * they survive re-serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBWatchHint")]
    public class PBWatchHint : IExtensible
    {
        private PBWatchTarget _target = null;
        [ProtoMember(1, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBWatchTarget target
        {
            get { return _target; }
            set { _target = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
