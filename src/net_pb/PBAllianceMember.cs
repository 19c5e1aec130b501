/*
 * Describes one alliance member as a protobuf-net message: power and rank, display name and
 * avatar, role and user ids, zone, online state with an offline time, and a nested map point. Each
 * field is optional and left off the wire when it holds its default, so a member who is offline
 * with offline_time 0 and no point sends none of those three fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAllianceMember")]
    public class PBAllianceMember : IExtensible
    {
        /// <summary>
        /// A long, so values beyond int range fit.
        /// </summary>
        private long _power;
        [ProtoMember(1, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long power
        {
            get { return _power; }
            set { _power = value; }
        }
        /// <summary>
        /// Plain int, not bound to an enum here; 0 is omitted.
        /// </summary>
        private int _rank;
        [ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// Avatar as a string, defaulting to "" so an absent value reads back empty, not null.
        /// </summary>
        private string _role_avatar = "";
        [ProtoMember(3, IsRequired = false, Name = @"role_avatar", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string role_avatar
        {
            get { return _role_avatar; }
            set { _role_avatar = value; }
        }
        /// <summary>
        /// role_id and user_id are separate longs; both are sent when nonzero.
        /// </summary>
        private long _role_id;
        [ProtoMember(4, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private string _role_name = "";
        [ProtoMember(5, IsRequired = false, Name = @"role_name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        private long _user_id;
        [ProtoMember(6, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// Zone number as an int varint.
        /// </summary>
        private int _zone;
        [ProtoMember(7, IsRequired = false, Name = @"zone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int zone
        {
            get { return _zone; }
            set { _zone = value; }
        }
        /// <summary>
        /// false is the default, so an offline member sends no online field.
        /// </summary>
        private bool _online;
        [ProtoMember(8, IsRequired = false, Name = @"online", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool online
        {
            get { return _online; }
            set { _online = value; }
        }
        /// <summary>
        /// An int rather than a long; 0 is not written.
        /// </summary>
        private int _offline_time;
        [ProtoMember(9, IsRequired = false, Name = @"offline_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int offline_time
        {
            get { return _offline_time; }
            set { _offline_time = value; }
        }
        /// <summary>
        /// Nested PBPoint that starts null and stays null when field 10 is absent; check it before
        /// use.
        /// </summary>
        private PBPoint _point = null;
        [ProtoMember(10, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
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
