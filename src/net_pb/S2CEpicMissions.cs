/*
 * Protobuf wrapper holding a repeated list of S2CEpicMission messages under tag 1, each written as
 * its own length-delimited entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CEpicMissions")]
    public class S2CEpicMissions : IExtensible
    {
        /// <summary>
        /// Getter-only list, so the deserializer appends into it. Element order follows the wire,
        /// and merging twice duplicates entries.
        /// </summary>
        private readonly List<S2CEpicMission> _mission = new List<S2CEpicMission>();
        [ProtoMember(1, Name = @"mission", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CEpicMission> mission
        {
            get { return _mission; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
