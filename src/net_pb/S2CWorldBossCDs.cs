using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CWorldBossCDs")]
    public class S2CWorldBossCDs : IExtensible
    {
        /// <summary>
        /// Read-only and created eagerly; decoding adds to this list, so it is empty rather than
        /// null when no entries arrive.
        /// </summary>
        private readonly List<PBWorldBossCD> _worldBossCDs = new List<PBWorldBossCD>();
        [ProtoMember(1, Name = @"worldBossCDs", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBWorldBossCD> worldBossCDs
        {
            get { return _worldBossCDs; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
