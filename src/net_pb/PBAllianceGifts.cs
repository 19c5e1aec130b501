/*
 * Wraps a list of PBAllianceGift entries as one protobuf-net message, so a set of gifts can travel
 * without the rest of PBAlliance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAllianceGifts")]
    public class PBAllianceGifts : IExtensible
    {
        /// <summary>
        /// Getter-only list filled by appending; since PBAllianceGift has no fields, each entry
        /// carries only extension data.
        /// </summary>
        private readonly List<PBAllianceGift> _gifts = new List<PBAllianceGift>();
        [ProtoMember(1, Name = @"gifts", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAllianceGift> gifts
        {
            get { return _gifts; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
