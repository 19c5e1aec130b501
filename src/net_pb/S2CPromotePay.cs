/*
 * Describes one promote-pay entry as a protobuf message with eight fields: a string, a float,
 * several integers, and two repeated lists, one of goods id strings and one of nested
 * S2CPromotePayReward messages. The scalar fields are optional and are skipped on the wire when
 * they equal their defaults. The two lists are get-only and are filled in place on decode. An
 * extension store keeps any tags this class does not declare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPromotePay")]
    public class S2CPromotePay : IExtensible
    {
        /// <summary>
        /// Starts as an empty string to match DefaultValue(""), so it is not null before decode,
        /// and an empty value is not sent.
        /// </summary>
        private string _beginDate = "";
        [ProtoMember(1, IsRequired = false, Name = @"beginDate", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string beginDate
        {
            get { return _beginDate; }
            set { _beginDate = value; }
        }
        /// <summary>
        /// FixedSize makes this a 4-byte fixed32 float on the wire. It is single precision, so a
        /// value such as 0.1 is stored only approximately.
        /// </summary>
        private float _condValue;
        [ProtoMember(2, IsRequired = false, Name = @"condValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float condValue
        {
            get { return _condValue; }
            set { _condValue = value; }
        }
        private readonly List<string> _goodsIds = new List<string>();
        [ProtoMember(3, Name = @"goodsIds", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<string> goodsIds
        {
            get { return _goodsIds; }
        }
        /// <summary>
        /// hasReward and isRead are ints, not bools. This class does not define what each value
        /// means, and 0 is left off the wire.
        /// </summary>
        private int _hasReward;
        [ProtoMember(4, IsRequired = false, Name = @"hasReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int hasReward
        {
            get { return _hasReward; }
            set { _hasReward = value; }
        }
        private int _isRead;
        [ProtoMember(5, IsRequired = false, Name = @"isRead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int isRead
        {
            get { return _isRead; }
            set { _isRead = value; }
        }
        private int _overTime;
        [ProtoMember(6, IsRequired = false, Name = @"overTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int overTime
        {
            get { return _overTime; }
            set { _overTime = value; }
        }
        private int _promotePayId;
        [ProtoMember(7, IsRequired = false, Name = @"promotePayId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int promotePayId
        {
            get { return _promotePayId; }
            set { _promotePayId = value; }
        }
        /// <summary>
        /// Each S2CPromotePayReward is written as its own length-prefixed sub-message under tag 8,
        /// and the list is never null.
        /// </summary>
        private readonly List<S2CPromotePayReward> _rewards = new List<S2CPromotePayReward>();
        [ProtoMember(8, Name = @"rewards", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CPromotePayReward> rewards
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
