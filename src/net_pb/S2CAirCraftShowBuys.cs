/*
 * Wraps a repeated list of S2CAirCraftShowBuy entries under tag 1. The list is created once and
 * filled in place on read, so reading into a reused instance appends to the earlier entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAirCraftShowBuys")]
    public class S2CAirCraftShowBuys : IExtensible
    {
        private readonly List<S2CAirCraftShowBuy> _airCraftShowBuys = new List<S2CAirCraftShowBuy>();
        [ProtoMember(1, Name = @"airCraftShowBuys", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CAirCraftShowBuy> airCraftShowBuys
        {
            get { return _airCraftShowBuys; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
