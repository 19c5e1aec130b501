/*
 * Ties a grid id at tag 1 to a nested PBPlaneInfo at tag 2 in a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBIntPlaneInfo")]
    public class PBIntPlaneInfo : IExtensible
    {
        private int _gridId;
        [ProtoMember(1, IsRequired = false, Name = @"gridId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int gridId
        {
            get { return _gridId; }
            set { _gridId = value; }
        }
        /// <summary>
        /// info is null until set or decoded. A gridId of zero is the default and is omitted, so
        /// grid zero and a missing grid id read back alike.
        /// </summary>
        private PBPlaneInfo _info = null;
        [ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPlaneInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
