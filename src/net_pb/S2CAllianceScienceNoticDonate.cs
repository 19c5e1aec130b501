/*
 * Pairs a PBAllianceScienceInfo with a PBAllianceScienceDonate in one message; both are nested
 * sub-messages under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceScienceNoticDonate")]
    public class S2CAllianceScienceNoticDonate : IExtensible
    {
        /// <summary>
        /// Stays null when tag 1 is absent from the payload, and a null value is left out on write,
        /// so readers must check it before use.
        /// </summary>
        private PBAllianceScienceInfo _scienceInfo = null;
        [ProtoMember(1, IsRequired = false, Name = @"scienceInfo", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBAllianceScienceInfo scienceInfo
        {
            get { return _scienceInfo; }
            set { _scienceInfo = value; }
        }
        /// <summary>
        /// The same null rule as scienceInfo applies to donate.
        /// </summary>
        private PBAllianceScienceDonate _donate = null;
        [ProtoMember(2, IsRequired = false, Name = @"donate", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBAllianceScienceDonate donate
        {
            get { return _donate; }
            set { _donate = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
