/*
 * Carries two repeated lists of PBIntKeyValue, alliance rankings in field 1 and user rankings in
 * field 2. They are decoded independently, so either may be empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRankings")]
    public class S2CRankings : IExtensible
    {
        /// <summary>
        /// Both lists share an element type, so only the tag number keeps alliance and user entries
        /// apart; swapping the tags would silently mix them.
        /// </summary>
        private readonly List<PBIntKeyValue> _allianceRankings = new List<PBIntKeyValue>();
        [ProtoMember(1, Name = @"allianceRankings", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> allianceRankings
        {
            get { return _allianceRankings; }
        }
        private readonly List<PBIntKeyValue> _userRankings = new List<PBIntKeyValue>();
        [ProtoMember(2, Name = @"userRankings", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> userRankings
        {
            get { return _userRankings; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
