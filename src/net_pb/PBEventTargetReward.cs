/*
 * Joins a target point threshold, an int alliance_gift and a nested PBReward in one protobuf-net
 * message, under tags 2, 1 and 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBEventTargetReward")]
    public class PBEventTargetReward : IExtensible
    {
        private int _alliance_gift;
        [ProtoMember(1, IsRequired = false, Name = @"alliance_gift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int alliance_gift
        {
            get { return _alliance_gift; }
            set { _alliance_gift = value; }
        }
        /// <summary>
        /// target_point is 64-bit, unlike the 32-bit alliance_gift, and is written as a plain
        /// varint that is omitted when zero.
        /// </summary>
        private long _target_point;
        [ProtoMember(2, IsRequired = false, Name = @"target_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long target_point
        {
            get { return _target_point; }
            set { _target_point = value; }
        }
        /// <summary>
        /// The nested reward starts null, is not written while null and stays null when tag 3 is
        /// absent, so readers must check it before use.
        /// </summary>
        private PBReward _target_reward = null;
        [ProtoMember(3, IsRequired = false, Name = @"target_reward", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBReward target_reward
        {
            get { return _target_reward; }
            set { _target_reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
