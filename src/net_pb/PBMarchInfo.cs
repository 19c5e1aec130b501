/*
 * Describes one march as a protobuf message of 26 optional fields: scalar ids, times, health and
 * alliance data, origin and target as nested PBPoint messages, and three repeated lists for
 * planes, ships and troops. Every scalar and string is omitted when it equals its default, the
 * points are null until set, and the lists start empty and are filled in place on read, so a
 * decoded march never has a null list but may have null points.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBMarchInfo")]
    public class PBMarchInfo : IExtensible
    {
        /// <summary>
        /// Every int and long member here uses TwosComplement, so a value of 300 costs two bytes
        /// (0xAC 0x02) while any negative value is sign-extended and costs ten.
        /// </summary>
        private int _airCraftId;
        [ProtoMember(1, IsRequired = false, Name = @"airCraftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int airCraftId
        {
            get { return _airCraftId; }
            set { _airCraftId = value; }
        }
        private int _colorQuality;
        [ProtoMember(2, IsRequired = false, Name = @"colorQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int colorQuality
        {
            get { return _colorQuality; }
            set { _colorQuality = value; }
        }
        private int _curTime;
        [ProtoMember(3, IsRequired = false, Name = @"curTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int curTime
        {
            get { return _curTime; }
            set { _curTime = value; }
        }
        /// <summary>
        /// currentHp and maxHp are independent fields; decoding does not check that currentHp stays
        /// within 0 to maxHp.
        /// </summary>
        private int _currentHp;
        [ProtoMember(4, IsRequired = false, Name = @"currentHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int currentHp
        {
            get { return _currentHp; }
            set { _currentHp = value; }
        }
        /// <summary>
        /// Strings start empty to match DefaultValue(""), so an empty heroName or icon is never
        /// written and reads back empty rather than null.
        /// </summary>
        private string _heroName = "";
        [ProtoMember(5, IsRequired = false, Name = @"heroName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string heroName
        {
            get { return _heroName; }
            set { _heroName = value; }
        }
        private string _icon = "";
        [ProtoMember(6, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private int _level;
        [ProtoMember(7, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _marchId;
        [ProtoMember(8, IsRequired = false, Name = @"marchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }
        /// <summary>
        /// marchType and state are plain ints and the decoder accepts any value for them, including
        /// ones no caller handles.
        /// </summary>
        private int _marchType;
        [ProtoMember(9, IsRequired = false, Name = @"marchType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int marchType
        {
            get { return _marchType; }
            set { _marchType = value; }
        }
        private int _maxHp;
        [ProtoMember(10, IsRequired = false, Name = @"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        /// <summary>
        /// The three originAlliance fields are independent and each optional, so an id of 0
        /// alongside a non-empty tag decodes without error.
        /// </summary>
        private long _originAllianceId;
        [ProtoMember(11, IsRequired = false, Name = @"originAllianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long originAllianceId
        {
            get { return _originAllianceId; }
            set { _originAllianceId = value; }
        }
        private int _originAllianceRank;
        [ProtoMember(12, IsRequired = false, Name = @"originAllianceRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int originAllianceRank
        {
            get { return _originAllianceRank; }
            set { _originAllianceRank = value; }
        }
        private string _originAllianceTag = "";
        [ProtoMember(13, IsRequired = false, Name = @"originAllianceTag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string originAllianceTag
        {
            get { return _originAllianceTag; }
            set { _originAllianceTag = value; }
        }
        private int _pirateId;
        [ProtoMember(14, IsRequired = false, Name = @"pirateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pirateId
        {
            get { return _pirateId; }
            set { _pirateId = value; }
        }
        /// <summary>
        /// plane holds PBIntPlaneInfo elements, not the PBPlaneInfo used by PBItem; the list has no
        /// setter, so callers add to it rather than assign a new list.
        /// </summary>
        private readonly List<PBIntPlaneInfo> _plane = new List<PBIntPlaneInfo>();
        [ProtoMember(15, Name = @"plane", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntPlaneInfo> plane
        {
            get { return _plane; }
        }
        /// <summary>
        /// From this field on numbers are 16 or higher, so each tag takes two bytes: field 16 as a
        /// varint gives (16 &lt;&lt; 3) | 0 = 128, which encodes as 0x80 0x01.
        /// </summary>
        private int _rallyId;
        [ProtoMember(16, IsRequired = false, Name = @"rallyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rallyId
        {
            get { return _rallyId; }
            set { _rallyId = value; }
        }
        private long _roleId;
        [ProtoMember(17, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        /// <summary>
        /// ship and troop are both PBIntKeyValue lists kept in wire order; nothing here merges or
        /// deduplicates their entries.
        /// </summary>
        private readonly List<PBIntKeyValue> _ship = new List<PBIntKeyValue>();
        [ProtoMember(18, Name = @"ship", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> ship
        {
            get { return _ship; }
        }
        private int _state;
        [ProtoMember(19, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// target and origin are separate PBPoint instances; either may be null after decoding if
        /// the sender left it out, even when the other is set.
        /// </summary>
        private PBPoint _target = null;
        [ProtoMember(20, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// targetTime, startTime and curTime are separate 32-bit fields; nothing here orders them,
        /// so any relation between them rests on the sender.
        /// </summary>
        private int _targetTime;
        [ProtoMember(21, IsRequired = false, Name = @"targetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int targetTime
        {
            get { return _targetTime; }
            set { _targetTime = value; }
        }
        private readonly List<PBIntKeyValue> _troop = new List<PBIntKeyValue>();
        [ProtoMember(22, Name = @"troop", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> troop
        {
            get { return _troop; }
        }
        /// <summary>
        /// Fields 1 to 22 run in alphabetical order of name and origin plus the three below take 23
        /// to 26; a new member must take an unused number, 27 or above, since changing an existing
        /// number makes each side decode the other's data into the wrong member.
        /// </summary>
        private PBPoint _origin = null;
        [ProtoMember(23, IsRequired = false, Name = @"origin", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint origin
        {
            get { return _origin; }
            set { _origin = value; }
        }
        private int _startTime;
        [ProtoMember(24, IsRequired = false, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private int _formationId;
        [ProtoMember(25, IsRequired = false, Name = @"formationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int formationId
        {
            get { return _formationId; }
            set { _formationId = value; }
        }
        private int _targetRssType;
        [ProtoMember(26, IsRequired = false, Name = @"targetRssType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int targetRssType
        {
            get { return _targetRssType; }
            set { _targetRssType = value; }
        }
        /// <summary>
        /// Fields with numbers other than 1 to 26 are kept here and written back when this march is
        /// serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
