/*
 * Protobuf message combining an activityType int (tag 1) with a repeated list of S2CEventRecord
 * messages (tag 2).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CEventRecords")]
    public class S2CEventRecords : IExtensible
    {
        /// <summary>
        /// Omitted when 0, so a receiver cannot tell an explicit 0 from an absent field.
        /// </summary>
        private int _activityType;
        [ProtoMember(1, IsRequired = false, Name = @"activityType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int activityType
        {
            get { return _activityType; }
            set { _activityType = value; }
        }
        /// <summary>
        /// Getter-only, so decoding fills this same instance. An empty list sends nothing.
        /// </summary>
        private readonly List<S2CEventRecord> _record = new List<S2CEventRecord>();
        [ProtoMember(2, Name = @"record", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CEventRecord> record
        {
            get { return _record; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
