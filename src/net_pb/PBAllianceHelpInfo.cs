/*
 * Describes one alliance help request as a protobuf-net message: the asking role, the request id,
 * and a current and maximum help count. All four are optional numbers omitted on write when 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAllianceHelpInfo")]
    public class PBAllianceHelpInfo : IExtensible
    {
        /// <summary>
        /// Role id of the player who asked, as a long varint.
        /// </summary>
        private long _role_id;
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// Request id, separate from role_id, so one role can hold several requests.
        /// </summary>
        private long _help_id;
        [ProtoMember(2, IsRequired = false, Name = @"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long help_id
        {
            get { return _help_id; }
            set { _help_id = value; }
        }
        /// <summary>
        /// The contract keeps help_count and help_max as independent ints; nothing here compares
        /// them or derives progress.
        /// </summary>
        private int _help_count;
        [ProtoMember(3, IsRequired = false, Name = @"help_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int help_count
        {
            get { return _help_count; }
            set { _help_count = value; }
        }
        private int _help_max;
        [ProtoMember(4, IsRequired = false, Name = @"help_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int help_max
        {
            get { return _help_max; }
            set { _help_max = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
