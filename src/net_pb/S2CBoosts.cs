/*
 * Carries a list of PBBoostsCount entries at tag 1 and an integer type at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CBoosts")]
    public class S2CBoosts : IExtensible
    {
        /// <summary>
        /// Read-only list filled during decoding; entries keep wire order and duplicates are not
        /// merged.
        /// </summary>
        private readonly List<PBBoostsCount> _boosts_count = new List<PBBoostsCount>();
        [ProtoMember(1, Name = @"boosts_count", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBBoostsCount> boosts_count
        {
            get { return _boosts_count; }
        }
        /// <summary>
        /// type is a plain varint; 0 is the default and is omitted.
        /// </summary>
        private int _type;
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
