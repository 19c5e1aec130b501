using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CWonderWar")]
    public class S2CWonderWar : IExtensible
    {
        /// <summary>
        /// Left null when the sender omits the field, so readers need a null check before using it.
        /// </summary>
        private PBRss _wonder = null;
        [ProtoMember(1, IsRequired = false, Name = @"wonder", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBRss wonder
        {
            get { return _wonder; }
            set { _wonder = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
