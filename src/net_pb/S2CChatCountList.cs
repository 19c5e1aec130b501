/*
 * Carries a repeated list of PBLongIntKeyValue pairs named counts at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CChatCountList")]
    public class S2CChatCountList : IExtensible
    {
        /// <summary>
        /// Filled in wire order by the deserializer; if the same key appears twice, both entries
        /// are kept, since a List does no de-duplication.
        /// </summary>
        private readonly List<PBLongIntKeyValue> _counts = new List<PBLongIntKeyValue>();
        [ProtoMember(1, Name = @"counts", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBLongIntKeyValue> counts
        {
            get { return _counts; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
