/*
 * Protobuf message for one event record: two int type fields, a string time and a repeated
 * PBRanker list under tags 1–4. S2CEventRecords holds a list of these, so each record is nested as
 * a length-delimited entry in that message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CEventRecord")]
    public class S2CEventRecord : IExtensible
    {
        private int _activity_type;
        [ProtoMember(1, IsRequired = false, Name = @"activity_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int activity_type
        {
            get { return _activity_type; }
            set { _activity_type = value; }
        }
        /// <summary>
        /// The time is a plain string with no parsing or validation here. An empty value is omitted
        /// on write.
        /// </summary>
        private string _event_time = "";
        [ProtoMember(2, IsRequired = false, Name = @"event_time", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string event_time
        {
            get { return _event_time; }
            set { _event_time = value; }
        }
        private int _event_type;
        [ProtoMember(3, IsRequired = false, Name = @"event_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int event_type
        {
            get { return _event_type; }
            set { _event_type = value; }
        }
        /// <summary>
        /// Uses the same element type as S2CEventRanking.ranking, but here under tag 4. Each entry
        /// is appended in wire order.
        /// </summary>
        private readonly List<PBRanker> _ranking = new List<PBRanker>();
        [ProtoMember(4, Name = @"ranking", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBRanker> ranking
        {
            get { return _ranking; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
