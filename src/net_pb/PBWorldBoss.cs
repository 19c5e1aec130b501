/*
 * Carries five optional fields under tags 1 to 5: the ints endTime, gdId, state and worldBossId as
 * plain varints, and the string killerName. Each field equal to its DefaultValue (0 or the empty
 * string) is skipped when writing. The receiver therefore cannot tell a zero or empty value from
 * an absent one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBWorldBoss")]
    public class PBWorldBoss : IExtensible
    {
        private int _endTime;
        /// <summary>
        /// Tag 1 with the varint wire type gives the key byte 0x08, so an endTime of 300 is written
        /// as 0x08 0xAC 0x02.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private int _gdId;
        [ProtoMember(2, IsRequired = false, Name = @"gdId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int gdId
        {
            get { return _gdId; }
            set { _gdId = value; }
        }
        /// <summary>
        /// Starts as "" rather than null, so a message without tag 3 still yields an empty string;
        /// an empty name is not written at all.
        /// </summary>
        private string _killerName = "";
        [ProtoMember(3, IsRequired = false, Name = @"killerName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string killerName
        {
            get { return _killerName; }
            set { _killerName = value; }
        }
        private int _state;
        [ProtoMember(4, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _worldBossId;
        [ProtoMember(5, IsRequired = false, Name = @"worldBossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int worldBossId
        {
            get { return _worldBossId; }
            set { _worldBossId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
