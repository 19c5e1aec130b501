/*
 * Describes one alliance science as a protobuf-net message: its id, experience, current level and
 * previous level. All four are ints, omitted on write when 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAllianceScienceInfo")]
    public class PBAllianceScienceInfo : IExtensible
    {
        /// <summary>
        /// Experience stored as an int, unlike the long exp in PBAllianceScienceDonate.
        /// </summary>
        private int _scienceExp;
        [ProtoMember(1, IsRequired = false, Name = @"scienceExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int scienceExp
        {
            get { return _scienceExp; }
            set { _scienceExp = value; }
        }
        /// <summary>
        /// Science id; 0 is the default and is not sent.
        /// </summary>
        private int _scienceId;
        [ProtoMember(2, IsRequired = false, Name = @"scienceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int scienceId
        {
            get { return _scienceId; }
            set { _scienceId = value; }
        }
        /// <summary>
        /// scienceLv and scienceOldLv are sent separately; the contract does not require one to
        /// exceed the other.
        /// </summary>
        private int _scienceLv;
        [ProtoMember(3, IsRequired = false, Name = @"scienceLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int scienceLv
        {
            get { return _scienceLv; }
            set { _scienceLv = value; }
        }
        private int _scienceOldLv;
        [ProtoMember(4, IsRequired = false, Name = @"scienceOldLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int scienceOldLv
        {
            get { return _scienceOldLv; }
            set { _scienceOldLv = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
