using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CVideos")]
    public class S2CVideos : IExtensible
    {
        /// <summary>
        /// Read-only list filled in place during deserialization; it is empty, never null, when no
        /// videos arrive.
        /// </summary>
        private readonly List<PBAttackVideo> _videos = new List<PBAttackVideo>();
        [ProtoMember(1, Name = @"videos", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAttackVideo> videos
        {
            get { return _videos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
