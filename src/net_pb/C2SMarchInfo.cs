/*
 * Carries one march request from client to server as a protobuf-net contract. Each property wraps
 * a private backing field and is bound to a fixed field number from 1 to 12. Those numbers, not
 * the C# names, identify values on the wire, so changing one breaks every peer that shares the
 * contract. Optional scalars equal to their default are skipped on write, so a receiver cannot
 * tell an explicit zero from an unset field. The two repeated lists have no setter and are filled
 * by adding to them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// A march request: its type (WorldMarchEnum), the target tile, the player it helps, the formation and what it carries.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SMarchInfo")]
    public class C2SMarchInfo : IExtensible
    {
        /// <summary>
        /// Written as a varint; 0 is the default, so that march kind travels as an absent field.
        /// </summary>
        private int _marchType;
        [ProtoMember(1, IsRequired = false, Name = @"marchType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int marchType
        {
            get { return _marchType; }
            set { _marchType = value; }
        }
        /// <summary>
        /// Target tile coordinate, paired with y; under TwosComplement a negative value such as -1
        /// costs ten bytes on the wire.
        /// </summary>
        private int _x;
        [ProtoMember(2, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        [ProtoMember(3, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// The helped player's role id and user id are separate optional longs; neither is
        /// required, and each reads back as 0 when not sent.
        /// </summary>
        private long _targetRoleId;
        [ProtoMember(4, IsRequired = false, Name = @"targetRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long targetRoleId
        {
            get { return _targetRoleId; }
            set { _targetRoleId = value; }
        }
        private long _targetUserId;
        [ProtoMember(5, IsRequired = false, Name = @"targetUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long targetUserId
        {
            get { return _targetUserId; }
            set { _targetUserId = value; }
        }
        /// <summary>
        /// An int rather than a bool, so any value passes through unchanged; formationIndex is
        /// carried independently of it.
        /// </summary>
        private int _useFormation;
        [ProtoMember(6, IsRequired = false, Name = @"useFormation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int useFormation
        {
            get { return _useFormation; }
            set { _useFormation = value; }
        }
        private int _formationIndex;
        [ProtoMember(7, IsRequired = false, Name = @"formationIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int formationIndex
        {
            get { return _formationIndex; }
            set { _formationIndex = value; }
        }
        /// <summary>
        /// Created once per instance and never replaced; protobuf-net adds entries to it, so
        /// merging into an instance that already holds troops keeps the old entries. An empty list
        /// writes nothing.
        /// </summary>
        private readonly List<PBIntKeyValue> _troops = new List<PBIntKeyValue>();
        [ProtoMember(8, Name = @"troops", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> troops
        {
            get { return _troops; }
        }
        /// <summary>
        /// Rally fields, each omitted from the message while it stays 0.
        /// </summary>
        private int _rallyTime;
        [ProtoMember(9, IsRequired = false, Name = @"rallyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rallyTime
        {
            get { return _rallyTime; }
            set { _rallyTime = value; }
        }
        private int _rallyId;
        [ProtoMember(10, IsRequired = false, Name = @"rallyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rallyId
        {
            get { return _rallyId; }
            set { _rallyId = value; }
        }
        /// <summary>
        /// Same append-on-merge behavior as troops; each PBNeedResource is written as a nested
        /// message under field 11.
        /// </summary>
        private readonly List<PBNeedResource> _resources = new List<PBNeedResource>();
        [ProtoMember(11, Name = @"resources", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBNeedResource> resources
        {
            get { return _resources; }
        }
        private int _donateNum;
        [ProtoMember(12, IsRequired = false, Name = @"donateNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int donateNum
        {
            get { return _donateNum; }
            set { _donateNum = value; }
        }
        /// <summary>
        /// Holds fields whose numbers this contract does not declare, so they survive a read and
        /// re-write; the store is created only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
