/*
 * Couples a nested PBPlaneInfo at tag 1 with an int opt at tag 2 in a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBHavePlaneInfo")]
    public class PBHavePlaneInfo : IExtensible
    {
        /// <summary>
        /// info defaults to null and is written only when set. An opt of zero is also omitted, so a
        /// message with neither encodes to nothing.
        /// </summary>
        private PBPlaneInfo _info = null;
        [ProtoMember(1, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPlaneInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private int _opt;
        [ProtoMember(2, IsRequired = false, Name = @"opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int opt
        {
            get { return _opt; }
            set { _opt = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
