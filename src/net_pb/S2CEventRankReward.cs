/*
 * Protobuf message describing one rank reward: a string ranking_range, an int reward_gift and a
 * repeated list of PBReward. S2CEventRewards holds a list of these.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CEventRankReward")]
    public class S2CEventRankReward : IExtensible
    {
        /// <summary>
        /// Kept as a string with no parsing here. "" is both the initial value and the value that
        /// is not sent.
        /// </summary>
        private string _ranking_range = "";
        [ProtoMember(1, IsRequired = false, Name = @"ranking_range", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string ranking_range
        {
            get { return _ranking_range; }
            set { _ranking_range = value; }
        }
        private int _reward_gift;
        [ProtoMember(2, IsRequired = false, Name = @"reward_gift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int reward_gift
        {
            get { return _reward_gift; }
            set { _reward_gift = value; }
        }
        /// <summary>
        /// Each PBReward is a separate tag-3 entry, and decoding appends to this readonly list.
        /// </summary>
        private readonly List<PBReward> _rewards = new List<PBReward>();
        [ProtoMember(3, Name = @"rewards", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBReward> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
