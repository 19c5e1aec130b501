/*
 * Holds a repeated string under field 1; each list element becomes its own length-prefixed entry,
 * so order is preserved. Deserialising appends to the getter-only list instead of replacing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBStrings")]
    public class PBStrings : IExtensible
    {
        private readonly List<string> _values = new List<string>();
        [ProtoMember(1, Name = @"values", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<string> values
        {
            get { return _values; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
