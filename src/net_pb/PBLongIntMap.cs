/*
 * Represents a map as a repeated list of PBLongIntKeyValue entries, field 1, rather than a
 * dictionary, so entries keep their wire order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBLongIntMap")]
    public class PBLongIntMap : IExtensible
    {
        private readonly List<PBLongIntKeyValue> _entry = new List<PBLongIntKeyValue>();
        /// <summary>
        /// Nothing enforces unique keys: two entries with the same key both stay in the list, and a
        /// caller building a lookup must choose which one wins.
        /// </summary>
        [ProtoMember(1, Name = @"entry", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBLongIntKeyValue> entry
        {
            get { return _entry; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
