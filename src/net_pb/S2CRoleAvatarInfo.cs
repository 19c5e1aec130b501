/*
 * Carries a string avatarCustom and an integer avatarCustomCD as protobuf fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRoleAvatarInfo")]
    public class S2CRoleAvatarInfo : IExtensible
    {
        /// <summary>
        /// Starts empty to match its DefaultValue, so an empty value is not written, and an absent
        /// field decodes as empty rather than null.
        /// </summary>
        private string _avatarCustom = "";
        [ProtoMember(1, IsRequired = false, Name = @"avatarCustom", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string avatarCustom
        {
            get { return _avatarCustom; }
            set { _avatarCustom = value; }
        }
        /// <summary>
        /// This class does not fix the unit of avatarCustomCD, and a value of 0 is omitted from the
        /// encoding.
        /// </summary>
        private int _avatarCustomCD;
        [ProtoMember(2, IsRequired = false, Name = @"avatarCustomCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int avatarCustomCD
        {
            get { return _avatarCustomCD; }
            set { _avatarCustomCD = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
