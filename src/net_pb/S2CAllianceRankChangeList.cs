/*
 * Wraps a repeated list of S2CAllianceRankChange entries under tag 1, each written as its own
 * length-delimited sub-message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceRankChangeList")]
    public class S2CAllianceRankChangeList : IExtensible
    {
        /// <summary>
        /// Getter-only and readonly: protobuf-net fills this list in place, so it is never null and
        /// an empty list means no entries arrived.
        /// </summary>
        private readonly List<S2CAllianceRankChange> _rank_change_list = new List<S2CAllianceRankChange>();
        [ProtoMember(1, Name = @"rank_change_list", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CAllianceRankChange> rank_change_list
        {
            get { return _rank_change_list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
