/*
 * Holds a ranking list of PBRanker entries, plus a separate PBRanker in selfData and an integer
 * selfRank, under tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CCommonRanking")]
    public class S2CCommonRanking : IExtensible
    {
        /// <summary>
        /// Entries keep wire order; nothing here sorts them, so any ordering comes from the sender.
        /// </summary>
        private readonly List<PBRanker> _ranking = new List<PBRanker>();
        [ProtoMember(1, Name = @"ranking", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBRanker> ranking
        {
            get { return _ranking; }
        }
        /// <summary>
        /// selfData is null when tag 2 is missing, which callers need to handle.
        /// </summary>
        private PBRanker _selfData = null;
        [ProtoMember(2, IsRequired = false, Name = @"selfData", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBRanker selfData
        {
            get { return _selfData; }
            set { _selfData = value; }
        }
        /// <summary>
        /// A selfRank of 0 is the default and is omitted, so 0 reads the same as no rank sent.
        /// </summary>
        private int _selfRank;
        [ProtoMember(3, IsRequired = false, Name = @"selfRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int selfRank
        {
            get { return _selfRank; }
            set { _selfRank = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
