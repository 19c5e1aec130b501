/*
 * Protobuf message with the same shape as S2CFriendChat: a 64-bit friend_id under tag 1 and a
 * PBChatRecord under tag 2. The two classes are separate contract types, so a peer must decode
 * with the one the message is declared as.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFriendRecord")]
    public class S2CFriendRecord : IExtensible
    {
        private long _friend_id;
        [ProtoMember(1, IsRequired = false, Name = @"friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long friend_id
        {
            get { return _friend_id; }
            set { _friend_id = value; }
        }
        /// <summary>
        /// Null until set or decoded, and a record that is absent on the wire stays null.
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
