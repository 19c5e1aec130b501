/*
 * Bundles what one science panel shows as a protobuf-net message: the science itself, the caller's
 * own donation record, a list of donation records and a join time. The two nested records start
 * null and stay null when absent, while the list is always present and may be empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAllianceSciencePanleInfo")]
    public class PBAllianceSciencePanleInfo : IExtensible
    {
        /// <summary>
        /// Null until field 1 is read; a message without it leaves it null.
        /// </summary>
        private PBAllianceScienceInfo _scienceInfo = null;
        [ProtoMember(1, IsRequired = false, Name = @"scienceInfo", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBAllianceScienceInfo scienceInfo
        {
            get { return _scienceInfo; }
            set { _scienceInfo = value; }
        }
        /// <summary>
        /// Same PBAllianceScienceDonate type as the records list, kept apart in field 2; null when
        /// not sent.
        /// </summary>
        private PBAllianceScienceDonate _selfDonate = null;
        [ProtoMember(2, IsRequired = false, Name = @"selfDonate", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBAllianceScienceDonate selfDonate
        {
            get { return _selfDonate; }
            set { _selfDonate = value; }
        }
        /// <summary>
        /// Getter-only list filled by appending; merging into a non-empty instance keeps the old
        /// records.
        /// </summary>
        private readonly List<PBAllianceScienceDonate> _records = new List<PBAllianceScienceDonate>();
        [ProtoMember(3, Name = @"records", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAllianceScienceDonate> records
        {
            get { return _records; }
        }
        /// <summary>
        /// Time held in an int; 0 is omitted on write.
        /// </summary>
        private int _joinTime;
        [ProtoMember(4, IsRequired = false, Name = @"joinTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int joinTime
        {
            get { return _joinTime; }
            set { _joinTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
