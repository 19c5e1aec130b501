using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CTrack")]
    public class S2CTrack : IExtensible
    {
        /// <summary>
        /// No setter, so protobuf-net fills this list in place, and entries keep the order they had
        /// on the wire.
        /// </summary>
        private readonly List<S2CWatchInfo> _watch = new List<S2CWatchInfo>();
        [ProtoMember(1, Name = @"watch", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CWatchInfo> watch
        {
            get { return _watch; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
