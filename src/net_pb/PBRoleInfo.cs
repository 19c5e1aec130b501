/*
 * Describes one role's state as a flat protobuf message of 35 optional fields, which protobuf-net
 * maps by the numbers in the ProtoMember attributes, not by property order or name. Integers use
 * plain varints, the two charge totals use fixed four-byte floats, and two members hold nested
 * messages by reference. Every member declares a DefaultValue, so a member equal to its default
 * (0, empty string or null) is left out of the output. A reader that finds a field absent keeps
 * the initial value. Fields the contract does not declare are parked in the extension object and
 * written back on reserialising.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBRoleInfo")]
    public class PBRoleInfo : IExtensible
    {
        private int _alliance_science_traffic_end;
        /// <summary>
        /// Field 1 has a one-byte tag, 1&lt;&lt;3|0 = 8, followed by the varint. Tags stay one byte
        /// through field 15 and need two bytes from field 16 on, as worked at field 16 below.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"alliance_science_traffic_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int alliance_science_traffic_end
        {
            get { return _alliance_science_traffic_end; }
            set { _alliance_science_traffic_end = value; }
        }
        /// <summary>
        /// Starts as "" to match DefaultValue(""), so an instance made with new and one read from a
        /// message lacking field 2 both report an empty avatar rather than null.
        /// </summary>
        private string _avatar = "";
        [ProtoMember(2, IsRequired = false, Name = @"avatar", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string avatar
        {
            get { return _avatar; }
            // Null is accepted here; protobuf-net skips a null string when writing, so a reader of
            // this class gets "" for it.
            set { _avatar = value; }
        }
        private string _avatarCustom = "";
        [ProtoMember(3, IsRequired = false, Name = @"avatarCustom", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string avatarCustom
        {
            get { return _avatarCustom; }
            set { _avatarCustom = value; }
        }
        private int _avatarCustomCD;
        [ProtoMember(4, IsRequired = false, Name = @"avatarCustomCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int avatarCustomCD
        {
            get { return _avatarCustomCD; }
            set { _avatarCustomCD = value; }
        }
        private int _change_name_count;
        [ProtoMember(5, IsRequired = false, Name = @"change_name_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int change_name_count
        {
            get { return _change_name_count; }
            set { _change_name_count = value; }
        }
        private long _chip;
        /// <summary>
        /// A long varint spends one byte per seven bits: a chip of 300 is written as tag 48
        /// (6&lt;&lt;3|0), then 0xAC 0x02.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"chip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long chip
        {
            get { return _chip; }
            set { _chip = value; }
        }
        private string _city_name = "";
        /// <summary>
        /// Strings are written as a tag, a length prefix and UTF-8 bytes: a four-character ASCII
        /// city_name costs tag 58 (7&lt;&lt;3|2), length 4 and four data bytes, six in all.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"city_name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string city_name
        {
            get { return _city_name; }
            set { _city_name = value; }
        }
        private string _countryFlag = "";
        [ProtoMember(8, IsRequired = false, Name = @"countryFlag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string countryFlag
        {
            get { return _countryFlag; }
            set { _countryFlag = value; }
        }
        private int _criticize;
        [ProtoMember(9, IsRequired = false, Name = @"criticize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int criticize
        {
            get { return _criticize; }
            set { _criticize = value; }
        }
        private long _criticizeLaterCD;
        [ProtoMember(10, IsRequired = false, Name = @"criticizeLaterCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long criticizeLaterCD
        {
            get { return _criticizeLaterCD; }
            set { _criticizeLaterCD = value; }
        }
        private int _electric;
        [ProtoMember(11, IsRequired = false, Name = @"electric", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int electric
        {
            get { return _electric; }
            set { _electric = value; }
        }
        private long _experience;
        [ProtoMember(12, IsRequired = false, Name = @"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long experience
        {
            get { return _experience; }
            set { _experience = value; }
        }
        private long _gold;
        [ProtoMember(13, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private int _kills;
        [ProtoMember(14, IsRequired = false, Name = @"kills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int kills
        {
            get { return _kills; }
            set { _kills = value; }
        }
        private int _level;
        [ProtoMember(15, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private long _loyalty;
        /// <summary>
        /// Field 16 is the first to need a two-byte tag: 16&lt;&lt;3|0 = 128, which overflows one
        /// varint byte and is written as 0x80 0x01 before the value.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name = @"loyalty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long loyalty
        {
            get { return _loyalty; }
            set { _loyalty = value; }
        }
        private int _next_talking_time;
        [ProtoMember(17, IsRequired = false, Name = @"next_talking_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int next_talking_time
        {
            get { return _next_talking_time; }
            set { _next_talking_time = value; }
        }
        private int _oil;
        [ProtoMember(18, IsRequired = false, Name = @"oil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int oil
        {
            get { return _oil; }
            set { _oil = value; }
        }
        /// <summary>
        /// A nested message defaults to null and is written only when set. On read, a field 19 in
        /// the input fills this member, merging into any object already assigned here.
        /// </summary>
        private PBHavePlaneInfo _planeInfo = null;
        /// <summary>
        /// An embedded message uses wire type 2, so its tag is 19&lt;&lt;3|2 = 154, written as 0x9A
        /// 0x01 and followed by the byte length of the nested message.
        /// </summary>
        [ProtoMember(19, IsRequired = false, Name = @"planeInfo", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBHavePlaneInfo planeInfo
        {
            get { return _planeInfo; }
            set { _planeInfo = value; }
        }
        /// <summary>
        /// Leaving point null means field 20 is absent, and a reader keeps null rather than
        /// building an empty PBPoint.
        /// </summary>
        private PBPoint _point = null;
        [ProtoMember(20, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint point
        {
            get { return _point; }
            set { _point = value; }
        }
        /// <summary>
        /// Each pve_tower field travels on its own, so a reader cannot tell an omitted value from
        /// an explicit 0, and nothing here relates the current energy to the maximum.
        /// </summary>
        private int _pve_tower_cur_energy;
        [ProtoMember(21, IsRequired = false, Name = @"pve_tower_cur_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pve_tower_cur_energy
        {
            get { return _pve_tower_cur_energy; }
            set { _pve_tower_cur_energy = value; }
        }
        private long _pve_tower_last_refresh_time;
        [ProtoMember(22, IsRequired = false, Name = @"pve_tower_last_refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long pve_tower_last_refresh_time
        {
            get { return _pve_tower_last_refresh_time; }
            set { _pve_tower_last_refresh_time = value; }
        }
        private int _pve_tower_max_energy;
        [ProtoMember(23, IsRequired = false, Name = @"pve_tower_max_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pve_tower_max_energy
        {
            get { return _pve_tower_max_energy; }
            set { _pve_tower_max_energy = value; }
        }
        private long _role_id;
        [ProtoMember(24, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private int _serverId;
        /// <summary>
        /// serverId is an int while role_id is a long; both are plain varints, so widening this
        /// member to long keeps the same bytes for every value already sent as int.
        /// </summary>
        [ProtoMember(25, IsRequired = false, Name = @"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        private int _shipcure_outtime;
        [ProtoMember(26, IsRequired = false, Name = @"shipcure_outtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int shipcure_outtime
        {
            get { return _shipcure_outtime; }
            set { _shipcure_outtime = value; }
        }
        private int _skill_point;
        [ProtoMember(27, IsRequired = false, Name = @"skill_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int skill_point
        {
            get { return _skill_point; }
            set { _skill_point = value; }
        }
        private int _title;
        [ProtoMember(28, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int title
        {
            get { return _title; }
            set { _title = value; }
        }
        private float _total_charge;
        /// <summary>
        /// FixedSize writes the float as wire type 5, four little-endian bytes, so every nonzero
        /// total_charge costs tag 237 (29&lt;&lt;3|5, written as 0xED 0x01) plus 4 bytes, 6 in all,
        /// whatever its size.
        /// </summary>
        [ProtoMember(29, IsRequired = false, Name = @"total_charge", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float total_charge
        {
            get { return _total_charge; }
            set { _total_charge = value; }
        }
        private float _total_charge_gold;
        /// <summary>
        /// Uses the same fixed float encoding as field 29; single precision keeps about seven
        /// significant digits, so large totals lose their low digits.
        /// </summary>
        [ProtoMember(30, IsRequired = false, Name = @"total_charge_gold", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float total_charge_gold
        {
            get { return _total_charge_gold; }
            set { _total_charge_gold = value; }
        }
        private int _uranium;
        [ProtoMember(31, IsRequired = false, Name = @"uranium", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int uranium
        {
            get { return _uranium; }
            set { _uranium = value; }
        }
        private int _vip_expire_time;
        [ProtoMember(32, IsRequired = false, Name = @"vip_expire_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int vip_expire_time
        {
            get { return _vip_expire_time; }
            set { _vip_expire_time = value; }
        }
        private int _vip_level;
        [ProtoMember(33, IsRequired = false, Name = @"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        private int _vip_point;
        [ProtoMember(34, IsRequired = false, Name = @"vip_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int vip_point
        {
            get { return _vip_point; }
            set { _vip_point = value; }
        }
        private int _zone;
        /// <summary>
        /// Field 35 is the highest number in use. Any new member needs a number not used above,
        /// because a reused number makes existing readers decode the new data into the old
        /// property.
        /// </summary>
        [ProtoMember(35, IsRequired = false, Name = @"zone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int zone
        {
            get { return _zone; }
            set { _zone = value; }
        }
        /// <summary>
        /// Extensible.GetExtensionObject creates this buffer lazily. With createIfMissing false it
        /// returns the current buffer or null; with true it allocates one and stores it back
        /// through the ref, so later calls share it.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
