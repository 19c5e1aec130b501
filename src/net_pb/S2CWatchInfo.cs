using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CWatchInfo")]
    public class S2CWatchInfo : IExtensible
    {
        /// <summary>
        /// Null when the sender omitted tag 1, so callers reading hint must allow for that.
        /// </summary>
        private PBWatchHint _hint = null;
        [ProtoMember(1, IsRequired = false, Name = @"hint", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBWatchHint hint
        {
            get { return _hint; }
            set { _hint = value; }
        }
        private int _type;
        /// <summary>
        /// Both ints are written as varints and skipped when 0, so an entry with type 0 and id 0
        /// carries only its hint, or nothing at all.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _id;
        [ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
