/*
 * Splits PBMarchInfo entries across four repeated fields under tags 1 to 4: defend_marches,
 * defend_troops, rally_marches and rally_troops. All four share the same element type, so only the
 * tag decides which list an entry lands in on read. Each list is never null and is filled in
 * place, so a reused instance accumulates entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceMarches")]
    public class S2CAllianceMarches : IExtensible
    {
        private readonly List<PBMarchInfo> _defend_marches = new List<PBMarchInfo>();
        [ProtoMember(1, Name = @"defend_marches", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBMarchInfo> defend_marches
        {
            get { return _defend_marches; }
        }
        private readonly List<PBMarchInfo> _defend_troops = new List<PBMarchInfo>();
        [ProtoMember(2, Name = @"defend_troops", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBMarchInfo> defend_troops
        {
            get { return _defend_troops; }
        }
        /// <summary>
        /// An entry written under tag 3 (key byte 0x1A) goes into this list. The same PBMarchInfo
        /// sent under tag 4 (key byte 0x22) goes into rally_troops instead.
        /// </summary>
        private readonly List<PBMarchInfo> _rally_marches = new List<PBMarchInfo>();
        [ProtoMember(3, Name = @"rally_marches", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBMarchInfo> rally_marches
        {
            get { return _rally_marches; }
        }
        private readonly List<PBMarchInfo> _rally_troops = new List<PBMarchInfo>();
        [ProtoMember(4, Name = @"rally_troops", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBMarchInfo> rally_troops
        {
            get { return _rally_troops; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
