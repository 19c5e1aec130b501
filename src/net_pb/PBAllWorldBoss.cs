/*
 * Wraps a list of PBWorldBoss entries as one protobuf-net message with a single repeated field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAllWorldBoss")]
    public class PBAllWorldBoss : IExtensible
    {
        /// <summary>
        /// Created once and appended to on read; an empty list writes nothing to the wire.
        /// </summary>
        private readonly List<PBWorldBoss> _worldBosses = new List<PBWorldBoss>();
        [ProtoMember(1, Name = @"worldBosses", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBWorldBoss> worldBosses
        {
            get { return _worldBosses; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
