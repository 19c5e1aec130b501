using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CWonderWarMarch")]
    public class S2CWonderWarMarch : IExtensible
    {
        /// <summary>
        /// Guards and actions have the same element type, so only the tag tells them apart on the
        /// wire; swapping the tags would move entries from one list to the other.
        /// </summary>
        private readonly List<PBMarchInfo> _guards = new List<PBMarchInfo>();
        [ProtoMember(1, Name = @"guards", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBMarchInfo> guards
        {
            get { return _guards; }
        }
        /// <summary>
        /// Filled in place like guards; either list may be empty while the other is not.
        /// </summary>
        private readonly List<PBMarchInfo> _actions = new List<PBMarchInfo>();
        [ProtoMember(2, Name = @"actions", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBMarchInfo> actions
        {
            get { return _actions; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
