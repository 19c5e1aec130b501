/*
 * Holds the client-to-server notice for one ended queue as a protobuf-net message: which queue
 * (type and index), a client tick count and a free-form argument. All four fields are optional and
 * are left off the wire when they equal their defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// Tells the server a time queue has run out on the client.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SQueueTimeEnd")]
    public class C2SQueueTimeEnd : IExtensible
    {
        /// <summary>
        /// type and index together pick the queue; both default to 0 and are then not written.
        /// </summary>
        private int _type;
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _index;
        [ProtoMember(2, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// A long sent as a plain varint; the server gets the client's value as is.
        /// </summary>
        private long _clientTicks;
        [ProtoMember(3, IsRequired = false, Name = @"clientTicks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long clientTicks
        {
            get { return _clientTicks; }
            set { _clientTicks = value; }
        }
        /// <summary>
        /// Initialised to "" to match DefaultValue(""), so an empty arg is not sent and an unsent
        /// one reads back as "" rather than null.
        /// </summary>
        private string _arg = "";
        [ProtoMember(4, IsRequired = false, Name = @"arg", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string arg
        {
            get { return _arg; }
            set { _arg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
