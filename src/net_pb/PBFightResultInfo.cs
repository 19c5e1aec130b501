/*
 * Reports a fight outcome as a protobuf-net message, with one PBFighter per side at tags 1 and 2
 * and an int result at tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBFightResultInfo")]
    public class PBFightResultInfo : IExtensible
    {
        /// <summary>
        /// Both fighter fields default to null and are skipped when null. After decoding, either
        /// stays null if its tag is missing, so one side or both may be absent.
        /// </summary>
        private PBFighter _attacker = null;
        [ProtoMember(1, IsRequired = false, Name = @"attacker", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBFighter attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }
        private PBFighter _defender = null;
        [ProtoMember(2, IsRequired = false, Name = @"defender", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBFighter defender
        {
            get { return _defender; }
            set { _defender = value; }
        }
        /// <summary>
        /// result is an int with no range checked here; zero is the default and is not written.
        /// </summary>
        private int _result;
        [ProtoMember(3, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int result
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
