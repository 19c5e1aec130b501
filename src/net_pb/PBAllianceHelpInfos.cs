/*
 * Wraps a list of PBAllianceHelpInfo entries as a single protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBAllianceHelpInfos")]
    public class PBAllianceHelpInfos : IExtensible
    {
        /// <summary>
        /// Created once per instance and appended to on read; an empty list writes nothing.
        /// </summary>
        private readonly List<PBAllianceHelpInfo> _helps = new List<PBAllianceHelpInfo>();
        [ProtoMember(1, Name = @"helps", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAllianceHelpInfo> helps
        {
            get { return _helps; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
