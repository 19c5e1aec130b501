/*
 * Protobuf message with an alliance name, an alliance tag and a single PBReward under tags 1–3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFirstEnterAlliance")]
    public class S2CFirstEnterAlliance : IExtensible
    {
        /// <summary>
        /// Both strings start as "" to match DefaultValue(""). Empty values are not sent, and an
        /// absent field reads back as "" rather than null.
        /// </summary>
        private string _alliance_name = "";
        [ProtoMember(1, IsRequired = false, Name = @"alliance_name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string alliance_name
        {
            get { return _alliance_name; }
            set { _alliance_name = value; }
        }
        private string _alliance_tag = "";
        [ProtoMember(2, IsRequired = false, Name = @"alliance_tag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string alliance_tag
        {
            get { return _alliance_tag; }
            set { _alliance_tag = value; }
        }
        /// <summary>
        /// Unlike the strings, reward starts as null. A message sent without it decodes with reward
        /// still null.
        /// </summary>
        private PBReward _reward = null;
        [ProtoMember(3, IsRequired = false, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBReward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
