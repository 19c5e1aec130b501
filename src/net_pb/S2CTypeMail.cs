using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CTypeMail")]
    public class S2CTypeMail : IExtensible
    {
        /// <summary>
        /// The groups of the mailbox with their counts, and the newest mail of each.
        /// </summary>
        private readonly List<PBMailGroupNum> _groups = new List<PBMailGroupNum>();
        [ProtoMember(1, Name = @"groups", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBMailGroupNum> groups
        {
            get { return _groups; }
        }
        /// <summary>
        /// Separate from groups: no code in this class ties a mail to a group or checks the mails
        /// against the group counts.
        /// </summary>
        private readonly List<S2CMaillInfo> _mails = new List<S2CMaillInfo>();
        [ProtoMember(2, Name = @"mails", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CMaillInfo> mails
        {
            get { return _mails; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
