using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CTeleport")]
    public class S2CTeleport : IExtensible
    {
        /// <summary>
        /// DefaultValue(null) means an unset rss is not written and stays null on the receiving
        /// side, so readers must check for null.
        /// </summary>
        private PBRss _rss = null;
        [ProtoMember(1, IsRequired = false, Name = @"rss", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBRss rss
        {
            get { return _rss; }
            set { _rss = value; }
        }
        /// <summary>
        /// A separate tag from rss, so each of the two can be present or absent on its own.
        /// </summary>
        private PBPoint _oldPoint = null;
        [ProtoMember(2, IsRequired = false, Name = @"oldPoint", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint oldPoint
        {
            get { return _oldPoint; }
            set { _oldPoint = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
