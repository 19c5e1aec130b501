/*
 * Holds the request for one cross-server war ranking as a protobuf-net message, keyed by a zone
 * number and a start time sent as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// Asks the top of a cross-server war ranking that started at a time.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SUniverseWarTop")]
    public class C2SUniverseWarTop : IExtensible
    {
        /// <summary>
        /// Zone as an int varint, omitted when 0.
        /// </summary>
        private int _zone;
        [ProtoMember(1, IsRequired = false, Name = @"zone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int zone
        {
            get { return _zone; }
            set { _zone = value; }
        }
        /// <summary>
        /// A string, not a number, so the contract enforces no date format; an empty value is not
        /// sent.
        /// </summary>
        private string _startTime = "";
        [ProtoMember(2, IsRequired = false, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
