using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// The gold carrier offer: buyTime and upTime are the server times (milliseconds) at which the
    /// buy window and the upgrade window close, isBuy is true while the carrier can still be bought
    /// (false once it is owned and only the upgrade is offered), buyType 1 prices the upgrade in
    /// gold plus materials, and upCount counts the upgrades already bought.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CQualityInfo")]
    public class S2CQualityInfo : IExtensible
    {
        private long _buyTime;
        [ProtoMember(1, IsRequired = false, Name = @"buyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long buyTime
        {
            get { return _buyTime; }
            set { _buyTime = value; }
        }
        private int _buyType;
        [ProtoMember(2, IsRequired = false, Name = @"buyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int buyType
        {
            get { return _buyType; }
            set { _buyType = value; }
        }
        private bool _isBuy;
        [ProtoMember(3, IsRequired = false, Name = @"isBuy", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool isBuy
        {
            get { return _isBuy; }
            set { _isBuy = value; }
        }
        private int _upCount;
        [ProtoMember(4, IsRequired = false, Name = @"upCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int upCount
        {
            get { return _upCount; }
            set { _upCount = value; }
        }
        private long _upTime;
        [ProtoMember(5, IsRequired = false, Name = @"upTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long upTime
        {
            get { return _upTime; }
            set { _upTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
