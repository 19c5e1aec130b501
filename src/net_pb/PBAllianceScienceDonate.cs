/*
 * Describes one player's donations to an alliance science as a protobuf-net message: count, time,
 * experience, loyalty and the player's name. Used both for the caller's own record and for other
 * players' records in PBAllianceSciencePanleInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAllianceScienceDonate")]
    public class PBAllianceScienceDonate : IExtensible
    {
        /// <summary>
        /// Donation count, omitted when 0.
        /// </summary>
        private int _donateNum;
        [ProtoMember(1, IsRequired = false, Name = @"donateNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int donateNum
        {
            get { return _donateNum; }
            set { _donateNum = value; }
        }
        /// <summary>
        /// Time held in an int, not a long; 0 is not written.
        /// </summary>
        private int _donateTime;
        [ProtoMember(2, IsRequired = false, Name = @"donateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int donateTime
        {
            get { return _donateTime; }
            set { _donateTime = value; }
        }
        /// <summary>
        /// Experience as a long, while loyalty below is an int.
        /// </summary>
        private long _exp;
        [ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// Int varint, dropped from the message when 0.
        /// </summary>
        private int _loyalty;
        [ProtoMember(4, IsRequired = false, Name = @"loyalty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int loyalty
        {
            get { return _loyalty; }
            set { _loyalty = value; }
        }
        /// <summary>
        /// Starts as "" so an absent name reads back empty rather than null.
        /// </summary>
        private string _roleName = "";
        [ProtoMember(5, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
