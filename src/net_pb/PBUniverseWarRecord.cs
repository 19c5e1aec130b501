/*
 * Records a begin time and an end time as strings, plus an int gdId, in a three-field protobuf
 * message. The times stay text on the wire, and this class neither parses nor compares them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBUniverseWarRecord")]
    public class PBUniverseWarRecord : IExtensible
    {
        /// <summary>
        /// An empty beginTime or endTime equals DefaultValue("") and is omitted, so a record with
        /// only gdId set serialises to field 3 alone.
        /// </summary>
        private string _beginTime = "";
        [ProtoMember(1, IsRequired = false, Name = @"beginTime", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string beginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }
        private string _endTime = "";
        [ProtoMember(2, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private int _gdId;
        [ProtoMember(3, IsRequired = false, Name = @"gdId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int gdId
        {
            get { return _gdId; }
            set { _gdId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
