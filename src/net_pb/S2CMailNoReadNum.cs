using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CMailNoReadNum")]
    public class S2CMailNoReadNum : IExtensible
    {
        /// <summary>
        /// The counts of each group the message reports.
        /// </summary>
        private readonly List<PBMailGroupNum> _groups = new List<PBMailGroupNum>();
        /// <summary>
        /// Getter only. protobuf-net appends each decoded PBMailGroupNum, so the list is never null
        /// and is empty when none were sent.
        /// </summary>
        [ProtoMember(1, Name = @"groups", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBMailGroupNum> groups
        {
            get { return _groups; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
