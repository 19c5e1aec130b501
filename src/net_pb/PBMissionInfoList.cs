/*
 * Wraps a repeated list of S2CMissionInfo messages, field 1, as one protobuf message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBMissionInfoList")]
    public class PBMissionInfoList : IExtensible
    {
        /// <summary>
        /// Each element is written as its own length-prefixed submessage in list order; the list is
        /// never null, and an empty list produces an empty message.
        /// </summary>
        private readonly List<S2CMissionInfo> _infos = new List<S2CMissionInfo>();
        [ProtoMember(1, Name = @"infos", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CMissionInfo> infos
        {
            get { return _infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
