/*
 * Protobuf-net message listing mail groups as key/value pairs in one repeated field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"C2SMailGroupsDelete")]
    public class C2SMailGroupsDelete : IExtensible
    {
        /// <summary>
        /// The deleted groups, each as group id (key) and search arg (value).
        /// </summary>
        private readonly List<PBIntLongKeyValue> _groups = new List<PBIntLongKeyValue>();
        /// <summary>
        /// Repeated tag 1 with no default: each pair is written in list order, and an empty list
        /// writes nothing.
        /// </summary>
        [ProtoMember(1, Name = @"groups", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntLongKeyValue> groups
        {
            get { return _groups; }
        }
        /// <summary>
        /// Keeps unknown fields across a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
