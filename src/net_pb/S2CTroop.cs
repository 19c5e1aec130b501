using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CTroop")]
    public class S2CTroop : IExtensible
    {
        /// <summary>
        /// Filled in place by protobuf-net; each element is written as a nested S2CTroopInfo
        /// message of its own.
        /// </summary>
        private readonly List<S2CTroopInfo> _troops = new List<S2CTroopInfo>();
        [ProtoMember(1, Name = @"troops", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CTroopInfo> troops
        {
            get { return _troops; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
