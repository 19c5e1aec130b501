using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CWorldPoint")]
    public class S2CWorldPoint : IExtensible
    {
        /// <summary>
        /// Null when tag 1 is absent.
        /// </summary>
        private PBPoint _point = null;
        [ProtoMember(1, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint point
        {
            get { return _point; }
            set { _point = value; }
        }
        private int _zone;
        /// <summary>
        /// A zone of 0 is the default, so it is not written and cannot be told apart from a missing
        /// zone field.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"zone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int zone
        {
            get { return _zone; }
            set { _zone = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
