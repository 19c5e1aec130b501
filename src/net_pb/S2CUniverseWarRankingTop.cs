using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CUniverseWarRankingTop")]
    public class S2CUniverseWarRankingTop : IExtensible
    {
        /// <summary>
        /// Entries keep the order in which they were received; nothing here sorts them or assigns
        /// ranks.
        /// </summary>
        private readonly List<PBRanker> _ranking = new List<PBRanker>();
        [ProtoMember(1, Name = @"ranking", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBRanker> ranking
        {
            get { return _ranking; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
