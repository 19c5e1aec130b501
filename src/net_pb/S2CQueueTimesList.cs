/*
 * Wraps a repeated list of PBQueueTimeInfo messages as field 1 of a protobuf message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CQueueTimesList")]
    public class S2CQueueTimesList : IExtensible
    {
        /// <summary>
        /// Created with the object and never reassigned; on decode, protobuf-net adds each entry to
        /// this same list in wire order.
        /// </summary>
        private readonly List<PBQueueTimeInfo> _queueTimeList = new List<PBQueueTimeInfo>();
        [ProtoMember(1, Name = @"queueTimeList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBQueueTimeInfo> queueTimeList
        {
            get { return _queueTimeList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
