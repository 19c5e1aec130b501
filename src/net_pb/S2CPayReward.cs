/*
 * Defines a flat message of twenty-five scalar fields, tags 1 to 25, mixing strings and ints with
 * no nested messages or lists. Every string starts as empty and every int as zero, each matching
 * its DefaultValue, so only fields that differ from those defaults are written. Fields such as
 * bornTime, pay, payShould, rewardTs and startingTime are declared as strings and travel as
 * length-prefixed UTF-8 text, so any interpretation of their contents happens outside this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPayReward")]
    public class S2CPayReward : IExtensible
    {
        /// <summary>
        /// Strings in this message default to an empty string, not null, so callers can read them
        /// without a null check after construction or after a read that omits the tag.
        /// </summary>
        private string _bornTime = "";
        [ProtoMember(1, IsRequired = false, Name = @"bornTime", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string bornTime
        {
            get { return _bornTime; }
            set { _bornTime = value; }
        }
        private string _carrierR = "";
        [ProtoMember(2, IsRequired = false, Name = @"carrierR", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string carrierR
        {
            get { return _carrierR; }
            set { _carrierR = value; }
        }
        /// <summary>
        /// Ints such as getgold are two's-complement varints: after the tag byte, values 1 to 127
        /// take one byte, larger ones more, and a negative value always takes ten.
        /// </summary>
        private int _getgold;
        [ProtoMember(3, IsRequired = false, Name = @"getgold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int getgold
        {
            get { return _getgold; }
            set { _getgold = value; }
        }
        private string _goodsId = "";
        [ProtoMember(4, IsRequired = false, Name = @"goodsId", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string goodsId
        {
            get { return _goodsId; }
            set { _goodsId = value; }
        }
        private string _heading = "";
        [ProtoMember(5, IsRequired = false, Name = @"heading", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string heading
        {
            get { return _heading; }
            set { _heading = value; }
        }
        /// <summary>
        /// id is an int under tag 6; zero is the default and is not sent, so an item with id 0
        /// reads back the same as one with no id.
        /// </summary>
        private int _id;
        [ProtoMember(6, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// pay and payShould are strings, so they are copied as text with no validation or
        /// conversion here.
        /// </summary>
        private string _pay = "";
        [ProtoMember(7, IsRequired = false, Name = @"pay", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string pay
        {
            get { return _pay; }
            set { _pay = value; }
        }
        private int _payGroup;
        [ProtoMember(8, IsRequired = false, Name = @"payGroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int payGroup
        {
            get { return _payGroup; }
            set { _payGroup = value; }
        }
        private string _payShould = "";
        [ProtoMember(9, IsRequired = false, Name = @"payShould", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string payShould
        {
            get { return _payShould; }
            set { _payShould = value; }
        }
        private string _res = "";
        [ProtoMember(10, IsRequired = false, Name = @"res", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string res
        {
            get { return _res; }
            set { _res = value; }
        }
        /// <summary>
        /// reward is a string at tag 11, separate from the int rewardType at tag 22 and the other
        /// reward-prefixed ints; each field is read and written independently.
        /// </summary>
        private string _reward = "";
        [ProtoMember(11, IsRequired = false, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        /// <summary>
        /// rewardBonus through rewardSpecial, tags 12 to 18, are ints written only when non-zero,
        /// so the receiver sees zero for any that the sender left unset.
        /// </summary>
        private int _rewardBonus;
        [ProtoMember(12, IsRequired = false, Name = @"rewardBonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rewardBonus
        {
            get { return _rewardBonus; }
            set { _rewardBonus = value; }
        }
        private int _rewardCnd;
        [ProtoMember(13, IsRequired = false, Name = @"rewardCnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rewardCnd
        {
            get { return _rewardCnd; }
            set { _rewardCnd = value; }
        }
        private int _rewardCndnum;
        [ProtoMember(14, IsRequired = false, Name = @"rewardCndnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rewardCndnum
        {
            get { return _rewardCndnum; }
            set { _rewardCndnum = value; }
        }
        private int _rewardHour;
        [ProtoMember(15, IsRequired = false, Name = @"rewardHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rewardHour
        {
            get { return _rewardHour; }
            set { _rewardHour = value; }
        }
        private int _rewardLimit;
        [ProtoMember(16, IsRequired = false, Name = @"rewardLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rewardLimit
        {
            get { return _rewardLimit; }
            set { _rewardLimit = value; }
        }
        private int _rewardOrder;
        [ProtoMember(17, IsRequired = false, Name = @"rewardOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rewardOrder
        {
            get { return _rewardOrder; }
            set { _rewardOrder = value; }
        }
        private int _rewardSpecial;
        [ProtoMember(18, IsRequired = false, Name = @"rewardSpecial", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rewardSpecial
        {
            get { return _rewardSpecial; }
            set { _rewardSpecial = value; }
        }
        /// <summary>
        /// rewardStatus, rewardText and rewardTs at tags 19 to 21 are strings; an empty value
        /// equals the default and is not serialized.
        /// </summary>
        private string _rewardStatus = "";
        [ProtoMember(19, IsRequired = false, Name = @"rewardStatus", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string rewardStatus
        {
            get { return _rewardStatus; }
            set { _rewardStatus = value; }
        }
        private string _rewardText = "";
        [ProtoMember(20, IsRequired = false, Name = @"rewardText", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string rewardText
        {
            get { return _rewardText; }
            set { _rewardText = value; }
        }
        private string _rewardTs = "";
        [ProtoMember(21, IsRequired = false, Name = @"rewardTs", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string rewardTs
        {
            get { return _rewardTs; }
            set { _rewardTs = value; }
        }
        private int _rewardType;
        [ProtoMember(22, IsRequired = false, Name = @"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }
        /// <summary>
        /// saleIcon and specialGoods at tags 23 and 24 follow the same int rule: skipped when zero,
        /// read back as zero when absent.
        /// </summary>
        private int _saleIcon;
        [ProtoMember(23, IsRequired = false, Name = @"saleIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int saleIcon
        {
            get { return _saleIcon; }
            set { _saleIcon = value; }
        }
        private int _specialGoods;
        [ProtoMember(24, IsRequired = false, Name = @"specialGoods", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int specialGoods
        {
            get { return _specialGoods; }
            set { _specialGoods = value; }
        }
        /// <summary>
        /// Highest declared tag, 25; a field added here needs a tag not already used, and tags
        /// above 25 that arrive now land in the extension object below.
        /// </summary>
        private string _startingTime = "";
        [ProtoMember(25, IsRequired = false, Name = @"startingTime", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string startingTime
        {
            get { return _startingTime; }
            set { _startingTime = value; }
        }
        /// <summary>
        /// Stores data under tags this class does not declare, so it passes through a read and
        /// write unchanged; created only when protobuf-net asks with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
