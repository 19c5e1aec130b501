/*
 * Wraps a repeated list of S2CBookMarkInfo under tag 1, so a whole bookmark set travels as one
 * message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CBookmark")]
    public class S2CBookmark : IExtensible
    {
        /// <summary>
        /// Never null; an empty set decodes to an empty list, and decoding only appends to it.
        /// </summary>
        private readonly List<S2CBookMarkInfo> _info = new List<S2CBookMarkInfo>();
        [ProtoMember(1, Name = @"info", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CBookMarkInfo> info
        {
            get { return _info; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
