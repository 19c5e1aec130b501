/*
 * Wraps a list of PBItem entries as a single protobuf-net message, so a whole set of items travels
 * in one repeated field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAllBags")]
    public class PBAllBags : IExtensible
    {
        /// <summary>
        /// Getter-only list filled by appending; merging into a non-empty instance keeps the
        /// existing items.
        /// </summary>
        private readonly List<PBItem> _items = new List<PBItem>();
        [ProtoMember(1, Name = @"items", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBItem> items
        {
            get { return _items; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
