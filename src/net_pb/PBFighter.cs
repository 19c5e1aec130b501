/*
 * Protobuf-net message describing one side's outcome. It holds an exp amount at tag 1, a repeated
 * list of int key and value pairs at tag 2 and an optional nested PBRewardList at tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBFighter")]
    public class PBFighter : IExtensible
    {
        private long _exp;
        [ProtoMember(1, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// The pairs are kept as a list, not a dictionary, so duplicate keys survive decoding and
        /// any lookup must scan the list.
        /// </summary>
        private readonly List<PBIntKeyValue> _lost = new List<PBIntKeyValue>();
        [ProtoMember(2, Name = @"lost", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> lost
        {
            get { return _lost; }
        }
        /// <summary>
        /// rewards is null when tag 3 is absent and is not written while null.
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
