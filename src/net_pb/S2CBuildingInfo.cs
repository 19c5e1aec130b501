/*
 * Describes one building with seven optional fields: id, is_empty, level, state, summary_time,
 * type and unlock at tags 1 to 7. All integers are plain varints and is_empty is a bool varint;
 * any field equal to its default of 0 or false is not written, so a reader sees the same value
 * whether it was zero or absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CBuildingInfo")]
    public class S2CBuildingInfo : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// is_empty is encoded as varint 0 or 1; false is the default, so only true is put on the
        /// wire.
        /// </summary>
        private bool _is_empty;
        [ProtoMember(2, IsRequired = false, Name = @"is_empty", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
        public bool is_empty
        {
            get { return _is_empty; }
            set { _is_empty = value; }
        }
        private int _level;
        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// state is passed as a raw integer; nothing in this class restricts its range.
        /// </summary>
        private int _state;
        [ProtoMember(4, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// summary_time is a 32-bit int, so a value above 2,147,483,647 cannot be held here.
        /// </summary>
        private int _summary_time;
        [ProtoMember(5, IsRequired = false, Name = @"summary_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int summary_time
        {
            get { return _summary_time; }
            set { _summary_time = value; }
        }
        private int _type;
        [ProtoMember(6, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// unlock is an int, not a bool; values other than 0 and 1 pass through unchanged.
        /// </summary>
        private int _unlock;
        [ProtoMember(7, IsRequired = false, Name = @"unlock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int unlock
        {
            get { return _unlock; }
            set { _unlock = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
