/*
 * Carries a repeated list of S2CMaillInfo under tag 1; the list is allocated once per instance and
 * has no setter, so callers and the deserializer add to the same list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CGroupMail")]
    public class S2CGroupMail : IExtensible
    {
        private readonly List<S2CMaillInfo> _mails = new List<S2CMaillInfo>();
        [ProtoMember(1, Name = @"mails", DataFormat = ProtoBuf.DataFormat.Default)]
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
