/*
 * Carries the repeated PBAllianceMember entries under tag 1. The getter-only list is filled in
 * place in wire order, so an empty message leaves it empty rather than null, and unknown fields go
 * to the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceMemberList")]
    public class S2CAllianceMemberList : IExtensible
    {
        private readonly List<PBAllianceMember> _allianceMemberList = new List<PBAllianceMember>();
        [ProtoMember(1, Name = @"allianceMemberList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAllianceMember> allianceMemberList
        {
            get { return _allianceMemberList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
