/*
 * Protobuf message with the two sides of a fight as S2CFightTeam messages (tags 1 and 2) and a
 * PBFightResultInfo result (tag 3). All three are null until set or decoded. Null members are not
 * written, so readers must check each one before use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFightResult")]
    public class S2CFightResult : IExtensible
    {
        /// <summary>
        /// The name "attaker" appears only in the attribute; decoding matches on tag 1, not on this
        /// spelling.
        /// </summary>
        private S2CFightTeam _attaker = null;
        [ProtoMember(1, IsRequired = false, Name = @"attaker", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CFightTeam attaker
        {
            get { return _attaker; }
            set { _attaker = value; }
        }
        private S2CFightTeam _defender = null;
        [ProtoMember(2, IsRequired = false, Name = @"defender", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CFightTeam defender
        {
            get { return _defender; }
            set { _defender = value; }
        }
        private PBFightResultInfo _result = null;
        [ProtoMember(3, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBFightResultInfo result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
