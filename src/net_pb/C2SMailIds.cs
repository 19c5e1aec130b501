/*
 * Protobuf-net message pairing one mail type with a repeated list of mail ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// A request on several mails of one mail type (delete, read all, take all rewards).
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SMailIds")]
    public class C2SMailIds : IExtensible
    {
        private int _type;
        /// <summary>
        /// Type 0 is the default and is left off the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private readonly List<long> _ids = new List<long>();
        /// <summary>
        /// Ids go as varints in tag 2, one entry per id. The list is get-only, so callers fill it
        /// after creating the message.
        /// </summary>
        [ProtoMember(2, Name = @"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> ids
        {
            get { return _ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
