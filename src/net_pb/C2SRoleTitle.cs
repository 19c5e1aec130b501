/*
 * Holds the request that sets one player's title as a protobuf-net message. The player is named
 * three ways (user id, role id, role name); the contract sends whichever are set and requires none
 * of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// Gives a title (0 takes it away) to a player.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SRoleTitle")]
    public class C2SRoleTitle : IExtensible
    {
        /// <summary>
        /// Both ids are longs sent as varints and omitted when 0.
        /// </summary>
        private long _userId;
        [ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        private long _roleId;
        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        /// <summary>
        /// Starts as "" so a read without field 3 leaves an empty name, not null.
        /// </summary>
        private string _roleName = "";
        [ProtoMember(3, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
        /// <summary>
        /// Since 0 is also the default, a request that takes a title away carries no titleId field
        /// at all; the receiver sees it as 0 on read.
        /// </summary>
        private int _titleId;
        [ProtoMember(4, IsRequired = false, Name = @"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int titleId
        {
            get { return _titleId; }
            set { _titleId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
