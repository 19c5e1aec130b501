/*
 * Defines a protobuf-net contract with four scalar fields and a repeated list of PBReward entries,
 * each bound to a fixed field tag. Scalars have IsRequired false and a DefaultValue, so each is
 * skipped on write while it holds that default, and a reader sees zero or an empty string for
 * anything not sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CGotChargeReward")]
    public class S2CGotChargeReward : IExtensible
    {
        private int _box_type;
        [ProtoMember(1, IsRequired = false, Name = @"box_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int box_type
        {
            get { return _box_type; }
            set { _box_type = value; }
        }
        private int _gold;
        [ProtoMember(2, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null, matching its DefaultValue, so an untouched
        /// instance writes nothing for tag 3.
        /// </summary>
        private string _goodsid = "";
        [ProtoMember(3, IsRequired = false, Name = @"goodsid", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string goodsid
        {
            get { return _goodsid; }
            set { _goodsid = value; }
        }
        private long _mailId;
        [ProtoMember(4, IsRequired = false, Name = @"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long mailId
        {
            get { return _mailId; }
            set { _mailId = value; }
        }
        /// <summary>
        /// Readonly and getter-only: protobuf-net fills this list by adding to it, so it is never
        /// null and an absent tag 5 leaves it empty.
        /// </summary>
        private readonly List<PBReward> _rewards = new List<PBReward>();
        [ProtoMember(5, Name = @"rewards", DataFormat = ProtoBuf.DataFormat.Default)]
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
