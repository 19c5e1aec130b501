/*
 * Delivers one PBChatRecord for the room named by roomId, under tags 2 and 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CChatRoomRecord")]
    public class S2CChatRoomRecord : IExtensible
    {
        /// <summary>
        /// roomId is a 64-bit varint; 0 is not written, so a zero id and a missing id decode the
        /// same.
        /// </summary>
        private long _roomId;
        [ProtoMember(1, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }
        /// <summary>
        /// record stays null if tag 2 is absent, so callers must check it.
        /// </summary>
        private PBChatRecord _record = null;
        [ProtoMember(2, IsRequired = false, Name = @"record", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBChatRecord record
        {
            get { return _record; }
            set { _record = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
