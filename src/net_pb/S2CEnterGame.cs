/*
 * Protobuf message with eleven fields under tags 1–11: six nested messages, two strings, an int
 * and two repeated lists. Only tag numbers identify fields on the wire, so the tags must match the
 * sender's schema. A property can be renamed freely, but renumbering breaks decoding. Members
 * whose value equals their DefaultValue (null, "" or 0) are skipped when writing, and absent
 * fields keep those initial values after reading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CEnterGame")]
    public class S2CEnterGame : IExtensible
    {
        private S2CMainCityInfo _city_info = null;
        [ProtoMember(1, IsRequired = false, Name = @"city_info", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CMainCityInfo city_info
        {
            get { return _city_info; }
            set { _city_info = value; }
        }
        /// <summary>
        /// The "" initializer matches DefaultValue(""). An empty URL is therefore both the value
        /// before decoding and a value that is not sent.
        /// </summary>
        private string _headIconUploadUrl = "";
        [ProtoMember(2, IsRequired = false, Name = @"headIconUploadUrl", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string headIconUploadUrl
        {
            get { return _headIconUploadUrl; }
            set { _headIconUploadUrl = value; }
        }
        /// <summary>
        /// IsPacked is not set, so each int is written as its own tag-3 varint, one entry per
        /// element. Decoding appends to this list in wire order.
        /// </summary>
        private readonly List<int> _new_guide = new List<int>();
        [ProtoMember(3, Name = @"new_guide", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> new_guide
        {
            get { return _new_guide; }
        }
        private S2COnlineRewardInfo _onlineReward = null;
        [ProtoMember(4, IsRequired = false, Name = @"onlineReward", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2COnlineRewardInfo onlineReward
        {
            get { return _onlineReward; }
            set { _onlineReward = value; }
        }
        /// <summary>
        /// Repeated message field in which each PBIntLongKeyValue is a separate length-delimited
        /// entry. An empty list writes nothing, so the receiver cannot tell an empty list from an
        /// absent one.
        /// </summary>
        private readonly List<PBIntLongKeyValue> _powers = new List<PBIntLongKeyValue>();
        [ProtoMember(5, Name = @"powers", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntLongKeyValue> powers
        {
            get { return _powers; }
        }
        private PBRoleInfo _roleInfo = null;
        [ProtoMember(6, IsRequired = false, Name = @"roleInfo", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBRoleInfo roleInfo
        {
            get { return _roleInfo; }
            set { _roleInfo = value; }
        }
        private int _server_id;
        /// <summary>
        /// A server_id of 0 equals the default and is omitted, so a decoded 0 may mean either zero
        /// or no value sent.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }
        private string _server_name = "";
        [ProtoMember(8, IsRequired = false, Name = @"server_name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string server_name
        {
            get { return _server_name; }
            set { _server_name = value; }
        }
        private S2CQueueTimesList _timeQueue = null;
        [ProtoMember(9, IsRequired = false, Name = @"timeQueue", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CQueueTimesList timeQueue
        {
            get { return _timeQueue; }
            set { _timeQueue = value; }
        }
        private S2CTrack _track = null;
        [ProtoMember(10, IsRequired = false, Name = @"track", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CTrack track
        {
            get { return _track; }
            set { _track = value; }
        }
        private S2CTroop _wound = null;
        [ProtoMember(11, IsRequired = false, Name = @"wound", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CTroop wound
        {
            get { return _wound; }
            set { _wound = value; }
        }
        /// <summary>
        /// Holds any fields whose tags this class does not declare, so they survive a
        /// decode-and-encode round trip. GetExtensionObject creates it lazily, only when
        /// createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
