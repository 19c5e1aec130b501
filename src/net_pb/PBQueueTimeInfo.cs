/*
 * Describes one timed queue entry as a protobuf message: an optional nested PBStrings of args,
 * begin, client, end and final times, an index, two strings, a help flag, and a type with subtype.
 * Every member is optional and omitted at its default, so a zero time and a missing time read back
 * the same.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBQueueTimeInfo")]
    public class PBQueueTimeInfo : IExtensible
    {
        /// <summary>
        /// args stays null unless set; when field 1 is absent the reader sees null, so code reading
        /// args must check it first.
        /// </summary>
        private PBStrings _args = null;
        [ProtoMember(1, IsRequired = false, Name = @"args", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBStrings args
        {
            get { return _args; }
            set { _args = value; }
        }
        private int _beginTime;
        [ProtoMember(2, IsRequired = false, Name = @"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int beginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }
        private int _clientTime;
        [ProtoMember(3, IsRequired = false, Name = @"clientTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int clientTime
        {
            get { return _clientTime; }
            set { _clientTime = value; }
        }
        /// <summary>
        /// endTime alone is 64-bit while beginTime, clientTime and finalTime are 32-bit, so
        /// arithmetic mixing them widens to long, and values beyond int.MaxValue only fit in
        /// endTime.
        /// </summary>
        private long _endTime;
        [ProtoMember(4, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private string _extend = "";
        [ProtoMember(5, IsRequired = false, Name = @"extend", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string extend
        {
            get { return _extend; }
            set { _extend = value; }
        }
        private int _finalTime;
        [ProtoMember(6, IsRequired = false, Name = @"finalTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int finalTime
        {
            get { return _finalTime; }
            set { _finalTime = value; }
        }
        private int _index;
        [ProtoMember(7, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private string _info = "";
        [ProtoMember(8, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// is_helped is an int, not a bool, so any value may arrive; 0 is left off the wire and
        /// reads back as 0.
        /// </summary>
        private int _is_helped;
        [ProtoMember(9, IsRequired = false, Name = @"is_helped", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int is_helped
        {
            get { return _is_helped; }
            set { _is_helped = value; }
        }
        /// <summary>
        /// subType and type are independent fields, numbered 10 and 11, and nothing here checks
        /// that a subType belongs to its type.
        /// </summary>
        private int _subType;
        [ProtoMember(10, IsRequired = false, Name = @"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int subType
        {
            get { return _subType; }
            set { _subType = value; }
        }
        private int _type;
        [ProtoMember(11, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Retains unknown fields from incoming data, numbers other than 1 to 11, and writes them
        /// back out when this entry is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
