/*
 * Protobuf message with an int attackOrdefen value and two S2CTeam messages, attacker and
 * defenser, under tags 1–3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFightMail")]
    public class S2CFightMail : IExtensible
    {
        /// <summary>
        /// This is an int, not a bool, and the class gives no meaning to its values. A value of 0
        /// is not written.
        /// </summary>
        private int _attackOrdefen;
        [ProtoMember(1, IsRequired = false, Name = @"attackOrdefen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int attackOrdefen
        {
            get { return _attackOrdefen; }
            set { _attackOrdefen = value; }
        }
        /// <summary>
        /// Both nested teams start as null and are written only when set, so either side may be
        /// null after decoding.
        /// </summary>
        private S2CTeam _attacker = null;
        [ProtoMember(2, IsRequired = false, Name = @"attacker", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CTeam attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }
        private S2CTeam _defenser = null;
        [ProtoMember(3, IsRequired = false, Name = @"defenser", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CTeam defenser
        {
            get { return _defenser; }
            set { _defenser = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
