using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CTeam")]
    public class S2CTeam : IExtensible
    {
        /// <summary>
        /// Repeated tag 1: each helper is written as its own tagged entry, so an empty list writes
        /// nothing.
        /// </summary>
        private readonly List<PBFighter> _helper = new List<PBFighter>();
        [ProtoMember(1, Name = @"helper", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBFighter> helper
        {
            get { return _helper; }
        }
        private PBFighter _leader = null;
        /// <summary>
        /// Null means absent: a null leader is not written, and a message without tag 2 leaves it
        /// null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"leader", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBFighter leader
        {
            get { return _leader; }
            set { _leader = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
