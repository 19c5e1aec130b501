using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// Declares no fields; anything received is kept only as extension data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CTurnChests")]
    public class S2CTurnChests : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
