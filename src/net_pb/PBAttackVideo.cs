/*
 * Describes one recorded fight as a flat protobuf-net message. For each of the attacking and
 * defending sides it holds an alliance id, a name string, a player id and a tag string, followed
 * by a fight id and an int win flag. The fields are independent, and nothing checks that ids and
 * names agree. Every member is optional and has a default, so zero ids and empty strings are
 * skipped when writing and read back as the same zero or empty value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAttackVideo")]
    public class PBAttackVideo : IExtensible
    {
        /// <summary>
        /// Ids are 64-bit values written as plain varints, so any positive long fits, while a
        /// negative one costs ten bytes.
        /// </summary>
        private long _attackAllianceId;
        [ProtoMember(1, IsRequired = false, Name = @"attackAllianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long attackAllianceId
        {
            get { return _attackAllianceId; }
            set { _attackAllianceId = value; }
        }
        /// <summary>
        /// String fields start as empty rather than null so that an absent tag reads back as empty.
        /// The initializer must stay equal to the DefaultValue, or a value equal to the default
        /// would be dropped on write and read back as the differing initializer.
        /// </summary>
        private string _attacker = "";
        [ProtoMember(2, IsRequired = false, Name = @"attacker", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }
        private long _attackerId;
        [ProtoMember(3, IsRequired = false, Name = @"attackerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long attackerId
        {
            get { return _attackerId; }
            set { _attackerId = value; }
        }
        private string _attackerTag = "";
        [ProtoMember(4, IsRequired = false, Name = @"attackerTag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string attackerTag
        {
            get { return _attackerTag; }
            set { _attackerTag = value; }
        }
        private long _defendAllianceId;
        [ProtoMember(5, IsRequired = false, Name = @"defendAllianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long defendAllianceId
        {
            get { return _defendAllianceId; }
            set { _defendAllianceId = value; }
        }
        private string _defender = "";
        [ProtoMember(6, IsRequired = false, Name = @"defender", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string defender
        {
            get { return _defender; }
            set { _defender = value; }
        }
        private long _defenderId;
        [ProtoMember(7, IsRequired = false, Name = @"defenderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long defenderId
        {
            get { return _defenderId; }
            set { _defenderId = value; }
        }
        private string _defenderTag = "";
        [ProtoMember(8, IsRequired = false, Name = @"defenderTag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string defenderTag
        {
            get { return _defenderTag; }
            set { _defenderTag = value; }
        }
        /// <summary>
        /// fightId is only 32-bit, unlike the 64-bit side ids above.
        /// </summary>
        private int _fightId;
        [ProtoMember(9, IsRequired = false, Name = @"fightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int fightId
        {
            get { return _fightId; }
            set { _fightId = value; }
        }
        /// <summary>
        /// isWin is an int, not a bool, so values other than 0 and 1 pass through unchanged; 0 is
        /// the default and is not written.
        /// </summary>
        private int _isWin;
        [ProtoMember(10, IsRequired = false, Name = @"isWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int isWin
        {
            get { return _isWin; }
            set { _isWin = value; }
        }
        /// <summary>
        /// Keeps fields with unrecognised tags so they are written back out; the store is created
        /// only when GetExtensionObject is asked with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
