/*
 * Groups a bool can_deliver at tag 1, a float lef_time at tag 2 and a nested PBRewardList at tag
 * 3. Each is left out on write when it holds its default of false, 0 or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2COnlineRewardInfo")]
    public class S2COnlineRewardInfo : IExtensible
    {
        private bool _can_deliver;
        [ProtoMember(1, IsRequired = false, Name = @"can_deliver", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool can_deliver
        {
            get { return _can_deliver; }
            set { _can_deliver = value; }
        }
        private float _lef_time;
        /// <summary>
        /// FixedSize gives the float its standard four-byte wire form; a value of 0.0 matches the
        /// DefaultValue and is not sent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"lef_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float lef_time
        {
            get { return _lef_time; }
            set { _lef_time = value; }
        }
        /// <summary>
        /// Null unless tag 3 arrives, so callers need a null check before reading rewards.
        /// </summary>
        private PBRewardList _rewards = null;
        [ProtoMember(3, IsRequired = false, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBRewardList rewards
        {
            get { return _rewards; }
            set { _rewards = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
