/*
 * Describes one carrier: a repeated list of PBIntPlaneInfo under tag 1, and ten scalar fields
 * under tags 2 to 11 (mostly int, plus a 64-bit exp). The scalars are plain varints that are
 * omitted when zero, so a freshly read object shows 0 for any field the sender left unset. The
 * plane list has no setter and is filled in place, so reusing an instance for a second read
 * appends planes to the existing ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAirCraftCarrier")]
    public class S2CAirCraftCarrier : IExtensible
    {
        /// <summary>
        /// Each plane is its own tag-1 entry, written with key byte 0x0A and a length prefix; an
        /// empty list writes nothing at all.
        /// </summary>
        private readonly List<PBIntPlaneInfo> _battlePlane = new List<PBIntPlaneInfo>();
        [ProtoMember(1, Name = @"battlePlane", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntPlaneInfo> battlePlane
        {
            get { return _battlePlane; }
        }
        private int _colorQuality;
        [ProtoMember(2, IsRequired = false, Name = @"colorQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int colorQuality
        {
            get { return _colorQuality; }
            set { _colorQuality = value; }
        }
        /// <summary>
        /// currentHp and maxHp are stored independently. The class keeps no rule tying currentHp to
        /// the range 0..maxHp, so whatever pair the sender puts in arrives as is.
        /// </summary>
        private int _currentHp;
        [ProtoMember(3, IsRequired = false, Name = @"currentHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int currentHp
        {
            get { return _currentHp; }
            set { _currentHp = value; }
        }
        /// <summary>
        /// Held as a long rather than an int, so values past 2,147,483,647 fit. As a varint, a
        /// value of 1 still costs a single byte.
        /// </summary>
        private long _exp;
        [ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _formationId;
        [ProtoMember(5, IsRequired = false, Name = @"formationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int formationId
        {
            get { return _formationId; }
            set { _formationId = value; }
        }
        private int _infoId;
        [ProtoMember(6, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int infoId
        {
            get { return _infoId; }
            set { _infoId = value; }
        }
        private int _level;
        [ProtoMember(7, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _maxHp;
        [ProtoMember(8, IsRequired = false, Name = @"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        private int _produceId;
        [ProtoMember(9, IsRequired = false, Name = @"produceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int produceId
        {
            get { return _produceId; }
            set { _produceId = value; }
        }
        private int _skillPoint;
        [ProtoMember(10, IsRequired = false, Name = @"skillPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int skillPoint
        {
            get { return _skillPoint; }
            set { _skillPoint = value; }
        }
        /// <summary>
        /// A raw int with default 0, so a state of 0 is never written and cannot be told apart from
        /// an absent state.
        /// </summary>
        private int _state;
        [ProtoMember(11, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
