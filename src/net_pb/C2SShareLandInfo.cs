/*
 * Holds a request to post a world tile to a chat channel as a protobuf-net message: the channel,
 * accompanying text, the tile's kind and its coordinates. Every field is optional and defaults to
 * 0 or "", and default values are not written, so a share of tile (0, 0) on channel 0 carries only
 * text and landType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// Shares a world tile to a chat channel.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SShareLandInfo")]
    public class C2SShareLandInfo : IExtensible
    {
        /// <summary>
        /// Raw int channel id; no enum is bound to it here, so any value passes through.
        /// </summary>
        private int _channel;
        [ProtoMember(1, IsRequired = false, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        /// <summary>
        /// Starts as "" so an absent text reads back empty rather than null.
        /// </summary>
        private string _text = "";
        [ProtoMember(2, IsRequired = false, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        /// <summary>
        /// Tile kind as a plain int, omitted when 0.
        /// </summary>
        private int _landType;
        [ProtoMember(3, IsRequired = false, Name = @"landType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int landType
        {
            get { return _landType; }
            set { _landType = value; }
        }
        /// <summary>
        /// Coordinates as varints; a negative value would take ten bytes each under TwosComplement.
        /// </summary>
        private int _x;
        [ProtoMember(4, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        [ProtoMember(5, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
