using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CTrackLocal")]
    public class S2CTrackLocal : IExtensible
    {
        /// <summary>
        /// Starts as an empty string rather than null, matching DefaultValue(""), so an unset value
        /// is omitted on the wire and still reads back as empty.
        /// </summary>
        private string _allianceName = "";
        [ProtoMember(1, IsRequired = false, Name = @"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        private string _allianceTag = "";
        [ProtoMember(2, IsRequired = false, Name = @"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }
        private int _countryId;
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative value takes ten bytes while a small
        /// positive one takes one.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"countryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int countryId
        {
            get { return _countryId; }
            set { _countryId = value; }
        }
        private string _name = "";
        [ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// The only submessage field here; null means absent, whereas the string fields fall back
        /// to empty.
        /// </summary>
        private PBPoint _point = null;
        [ProtoMember(5, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public PBPoint point
        {
            get { return _point; }
            set { _point = value; }
        }
        private int _target;
        [ProtoMember(6, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }
        private long _track_role_id;
        /// <summary>
        /// A long, so values beyond the int range survive the round trip; 0 is the unset value and
        /// is not written.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"track_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long track_role_id
        {
            get { return _track_role_id; }
            set { _track_role_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
