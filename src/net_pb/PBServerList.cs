/*
 * Wraps repeated PBServerInfo entries under field 1. Since PBServerInfo declares no members, each
 * entry's contents live only in its own extension object. The list has no setter, and reading
 * appends to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBServerList")]
    public class PBServerList : IExtensible
    {
        private readonly List<PBServerInfo> _servers = new List<PBServerInfo>();
        [ProtoMember(1, Name = @"servers", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBServerInfo> servers
        {
            get { return _servers; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
