/*
 * Protobuf-net message carrying a platform code and the sign-in's user id and token to the server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// The account bind and account switch requests: the platform (4 Facebook, 5 Twitter) and what its sign-in gave.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SAccountAuth")]
    public class C2SAccountAuth : IExtensible
    {
        private int _type;
        /// <summary>
        /// The ProtoMember numbers are the wire tags, and changing one breaks decoding on the other
        /// side. A value equal to its DefaultValue, 0 here, is left out of the message.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Empty strings are both the start value and the default, so an unset id or token is not
        /// sent.
        /// </summary>
        private string _userId = "";
        [ProtoMember(2, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        private string _accountToken = "";
        [ProtoMember(3, IsRequired = false, Name = @"accountToken", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string accountToken
        {
            get { return _accountToken; }
            set { _accountToken = value; }
        }
        /// <summary>
        /// Holds fields this class does not know, so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
