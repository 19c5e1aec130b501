using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CUniverseWarRankingRecords")]
    public class S2CUniverseWarRankingRecords : IExtensible
    {
        /// <summary>
        /// Entries keep their wire order; the list is never null and is empty when the sender sent
        /// none.
        /// </summary>
        private readonly List<PBUniverseWarRecord> _records = new List<PBUniverseWarRecord>();
        [ProtoMember(1, Name = @"records", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBUniverseWarRecord> records
        {
            get { return _records; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
