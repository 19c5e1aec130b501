/*
 * Combines a long power at tag 1, a nested PBRewardList at tag 2 and an int type at tag 3. Scalars
 * equal to zero are skipped on write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CMissionRewrds")]
    public class S2CMissionRewrds : IExtensible
    {
        private long _power;
        [ProtoMember(1, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long power
        {
            get { return _power; }
            set { _power = value; }
        }
        /// <summary>
        /// A nested message rather than a list: it defaults to null and stays null if tag 2 is
        /// absent, so readers must check it before walking its contents.
        /// </summary>
        private PBRewardList _rewards = null;
        [ProtoMember(2, IsRequired = false, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBRewardList rewards
        {
            get { return _rewards; }
            set { _rewards = value; }
        }
        private int _type;
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Receives any tags beyond 1 to 3, so they are kept across a read and rewrite.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
