/*
 * Returns one optional string, nowCountryFlag, under tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CChangeCountryFlag")]
    public class S2CChangeCountryFlag : IExtensible
    {
        /// <summary>
        /// Starts as "" so it is not null after decoding a payload without it; an empty value is
        /// not written, so empty and absent look the same.
        /// </summary>
        private string _nowCountryFlag = "";
        [ProtoMember(1, IsRequired = false, Name = @"nowCountryFlag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string nowCountryFlag
        {
            get { return _nowCountryFlag; }
            set { _nowCountryFlag = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
