/*
 * Holds a beginTime, an isUnlock flag, a receiveId and a receiveList of integers, under tags 1 to
 * 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CContinueRewardInfo")]
    public class S2CContinueRewardInfo : IExtensible
    {
        /// <summary>
        /// beginTime is a 32-bit signed int varint; 0 is omitted.
        /// </summary>
        private int _beginTime;
        [ProtoMember(1, IsRequired = false, Name = @"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int beginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }
        /// <summary>
        /// isUnlock is a bool varint; false is the default and is not written, so only true appears
        /// on the wire.
        /// </summary>
        private bool _isUnlock;
        [ProtoMember(2, IsRequired = false, Name = @"isUnlock", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool isUnlock
        {
            get { return _isUnlock; }
            set { _isUnlock = value; }
        }
        private int _receiveId;
        [ProtoMember(3, IsRequired = false, Name = @"receiveId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int receiveId
        {
            get { return _receiveId; }
            set { _receiveId = value; }
        }
        /// <summary>
        /// receiveList is unpacked: each id gets its own tag byte and varint, so ids 1, 2 and 3
        /// take six bytes. It is never null and decoding appends to it.
        /// </summary>
        private readonly List<int> _receiveList = new List<int>();
        [ProtoMember(4, Name = @"receiveList", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> receiveList
        {
            get { return _receiveList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
