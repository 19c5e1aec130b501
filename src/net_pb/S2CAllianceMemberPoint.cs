/*
 * Links a 64-bit role_id (tag 1) to a nested PBPoint (tag 2). A role_id of 0 is not written and a
 * null point is skipped entirely. Readers must therefore handle both a 0 id and a null point when
 * the sender left them out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceMemberPoint")]
    public class S2CAllianceMemberPoint : IExtensible
    {
        private long _role_id;
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// The key byte for tag 2 is 0x12, followed by the length of the nested message.
        /// </summary>
        private PBPoint _point = null;
        [ProtoMember(2, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint point
        {
            get { return _point; }
            set { _point = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
