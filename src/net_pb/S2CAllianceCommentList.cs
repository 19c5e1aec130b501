/*
 * Carries a repeated list of PBAllianceComment entries under tag 1, kept in wire order. The
 * getter-only list is filled in place, so an empty message yields an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceCommentList")]
    public class S2CAllianceCommentList : IExtensible
    {
        private readonly List<PBAllianceComment> _comments = new List<PBAllianceComment>();
        [ProtoMember(1, Name = @"comments", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAllianceComment> comments
        {
            get { return _comments; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
