/*
 * Bundles many pieces of role state into one message: nested messages such as PBInt, PBIntMap,
 * PBAllBags and mission data under tags 1 to 23, plus six repeated lists. Each nested reference
 * defaults to null and is not written when null, so readers must check every one before use. The
 * list properties have no setter, and protobuf-net fills the existing list instance. Deserializing
 * into an object that already holds items therefore appends to them rather than replacing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAfterEnterGame")]
    public class S2CAfterEnterGame : IExtensible
    {
        /// <summary>
        /// A null reference here means tag 1 was absent. When the field is present, protobuf-net
        /// writes the key byte 0x0A followed by the length of the nested PBInts message.
        /// </summary>
        private PBInts _Allunlock = null;
        [ProtoMember(1, IsRequired = false, Name = @"Allunlock", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBInts Allunlock
        {
            get { return _Allunlock; }
            set { _Allunlock = value; }
        }
        /// <summary>
        /// Several fields (allOut, autoDefend, defend, isAttack) use PBInt wrappers. A missing
        /// value shows up as null, which a receiver can tell apart from one that was sent, unlike
        /// the plain int fields that treat 0 as absent.
        /// </summary>
        private PBInt _allOut = null;
        [ProtoMember(2, IsRequired = false, Name = @"allOut", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBInt allOut
        {
            get { return _allOut; }
            set { _allOut = value; }
        }
        private PBInt _autoDefend = null;
        [ProtoMember(3, IsRequired = false, Name = @"autoDefend", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBInt autoDefend
        {
            get { return _autoDefend; }
            set { _autoDefend = value; }
        }
        private PBAllBags _bags = null;
        [ProtoMember(4, IsRequired = false, Name = @"bags", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBAllBags bags
        {
            get { return _bags; }
            set { _bags = value; }
        }
        /// <summary>
        /// Read-only and getter-only, so callers add to or clear this list in place. Each S2CBoosts
        /// element is written as its own tag-5 entry, and an empty list writes nothing.
        /// </summary>
        private readonly List<S2CBoosts> _boosts = new List<S2CBoosts>();
        [ProtoMember(5, Name = @"boosts", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CBoosts> boosts
        {
            get { return _boosts; }
        }
        private PBArg3List _chargeCount = null;
        [ProtoMember(6, IsRequired = false, Name = @"chargeCount", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBArg3List chargeCount
        {
            get { return _chargeCount; }
            set { _chargeCount = value; }
        }
        /// <summary>
        /// Written under tag 7 as a 64-bit varint. A value of 0 equals the DefaultValue and is
        /// omitted, so a zero createTime and a missing one read back the same.
        /// </summary>
        private long _createTime;
        [ProtoMember(7, IsRequired = false, Name = @"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        private S2CDailyMission _dailyMission = null;
        [ProtoMember(8, IsRequired = false, Name = @"dailyMission", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CDailyMission dailyMission
        {
            get { return _dailyMission; }
            set { _dailyMission = value; }
        }
        private PBDayCounts _day_counts = null;
        [ProtoMember(9, IsRequired = false, Name = @"day_counts", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBDayCounts day_counts
        {
            get { return _day_counts; }
            set { _day_counts = value; }
        }
        private PBInt _defend = null;
        [ProtoMember(10, IsRequired = false, Name = @"defend", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBInt defend
        {
            get { return _defend; }
            set { _defend = value; }
        }
        private PBIntMap _deliver = null;
        [ProtoMember(11, IsRequired = false, Name = @"deliver", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBIntMap deliver
        {
            get { return _deliver; }
            set { _deliver = value; }
        }
        private PBIntMap _hero_skills = null;
        [ProtoMember(12, IsRequired = false, Name = @"hero_skills", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBIntMap hero_skills
        {
            get { return _hero_skills; }
            set { _hero_skills = value; }
        }
        private PBInt _isAttack = null;
        [ProtoMember(13, IsRequired = false, Name = @"isAttack", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBInt isAttack
        {
            get { return _isAttack; }
            set { _isAttack = value; }
        }
        /// <summary>
        /// Like boosts, this list is filled in place on read. Reading a second message into the
        /// same instance adds its tag-14 entries after the ones already here.
        /// </summary>
        private readonly List<PBBoostsLimitCount> _limitBoosts = new List<PBBoostsLimitCount>();
        [ProtoMember(14, Name = @"limitBoosts", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBBoostsLimitCount> limitBoosts
        {
            get { return _limitBoosts; }
        }
        private PBMissionInfoList _mission = null;
        [ProtoMember(15, IsRequired = false, Name = @"mission", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBMissionInfoList mission
        {
            get { return _mission; }
            set { _mission = value; }
        }
        private readonly List<S2CMissionRequire> _missionRequire = new List<S2CMissionRequire>();
        [ProtoMember(16, Name = @"missionRequire", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CMissionRequire> missionRequire
        {
            get { return _missionRequire; }
        }
        private PBIntMap _research_skills = null;
        [ProtoMember(17, IsRequired = false, Name = @"research_skills", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBIntMap research_skills
        {
            get { return _research_skills; }
            set { _research_skills = value; }
        }
        private S2CRoleAirCraftCarrier _roleAirCraft = null;
        [ProtoMember(18, IsRequired = false, Name = @"roleAirCraft", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CRoleAirCraftCarrier roleAirCraft
        {
            get { return _roleAirCraft; }
            set { _roleAirCraft = value; }
        }
        private S2CRoleWarShipFormation _roleFormation = null;
        [ProtoMember(19, IsRequired = false, Name = @"roleFormation", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CRoleWarShipFormation roleFormation
        {
            get { return _roleFormation; }
            set { _roleFormation = value; }
        }
        /// <summary>
        /// Holds zero or more PBRoleData entries from repeated tag 20, in the order they were read
        /// off the wire.
        /// </summary>
        private readonly List<PBRoleData> _role_datas = new List<PBRoleData>();
        [ProtoMember(20, Name = @"role_datas", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBRoleData> role_datas
        {
            get { return _role_datas; }
        }
        private readonly List<S2CTroopInfo> _troops = new List<S2CTroopInfo>();
        [ProtoMember(21, Name = @"troops", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CTroopInfo> troops
        {
            get { return _troops; }
        }
        /// <summary>
        /// Each PBIntKeyValue arrives as its own tag-22 entry. Nothing here merges entries that
        /// share a key, so duplicates stay as separate list items.
        /// </summary>
        private readonly List<PBIntKeyValue> _troopsTrained = new List<PBIntKeyValue>();
        [ProtoMember(22, Name = @"troopsTrained", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> troopsTrained
        {
            get { return _troopsTrained; }
        }
        private PBIntMap _wantedPirateId = null;
        [ProtoMember(23, IsRequired = false, Name = @"wantedPirateId", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBIntMap wantedPirateId
        {
            get { return _wantedPirateId; }
            set { _wantedPirateId = value; }
        }
        /// <summary>
        /// Stores any fields this class does not declare, so they pass through unchanged when this
        /// object is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
