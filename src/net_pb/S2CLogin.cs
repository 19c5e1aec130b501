/*
 * Models a message of nine tagged fields: four strings, four ints or longs and a repeated list of
 * PBIntLongKeyValue under tag 6. Strings start as empty strings and scalars as zero, each matching
 * its DefaultValue, so fields left at those values are omitted on write and read back unchanged.
 * Only the tag number identifies a field on the wire, so renaming a member leaves the format
 * intact while changing a tag breaks compatibility with the peer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CLogin")]
    public class S2CLogin : IExtensible
    {
        private string _account_name = "";
        [ProtoMember(1, IsRequired = false, Name = @"account_name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string account_name
        {
            get { return _account_name; }
            set { _account_name = value; }
        }
        private int _is_bind;
        [ProtoMember(2, IsRequired = false, Name = @"is_bind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int is_bind
        {
            get { return _is_bind; }
            set { _is_bind = value; }
        }
        private int _is_first_login;
        [ProtoMember(3, IsRequired = false, Name = @"is_first_login", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int is_first_login
        {
            get { return _is_first_login; }
            set { _is_first_login = value; }
        }
        private int _last_login_server_id;
        [ProtoMember(4, IsRequired = false, Name = @"last_login_server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int last_login_server_id
        {
            get { return _last_login_server_id; }
            set { _last_login_server_id = value; }
        }
        private int _quick_id;
        [ProtoMember(5, IsRequired = false, Name = @"quick_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int quick_id
        {
            get { return _quick_id; }
            set { _quick_id = value; }
        }
        /// <summary>
        /// Has no setter; the instance owns this list for its lifetime, and each tag-6 entry read
        /// from the wire is appended, so merging into an existing instance adds to entries already
        /// present.
        /// </summary>
        private readonly List<PBIntLongKeyValue> _roles = new List<PBIntLongKeyValue>();
        [ProtoMember(6, Name = @"roles", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntLongKeyValue> roles
        {
            get { return _roles; }
        }
        /// <summary>
        /// Empty by default like the other strings; an empty token is not written, so the receiver
        /// also ends up with an empty string.
        /// </summary>
        private string _token = "";
        [ProtoMember(7, IsRequired = false, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        /// <summary>
        /// A long, so the two's-complement varint carries the full 64-bit range; zero is the
        /// default and is omitted.
        /// </summary>
        private long _userId;
        [ProtoMember(8, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        private string _user_account = "";
        [ProtoMember(9, IsRequired = false, Name = @"user_account", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string user_account
        {
            get { return _user_account; }
            set { _user_account = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
