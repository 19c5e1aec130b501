/*
 * Pairs an int msg_id at tag 1 with a repeated string list msg_params at tag 2. msg_id is omitted
 * when zero, and the list is readonly, so an absent tag 2 decodes to an empty list and the strings
 * keep their wire order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CMessage")]
    public class S2CMessage : IExtensible
    {
        private int _msg_id;
        [ProtoMember(1, IsRequired = false, Name = @"msg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int msg_id
        {
            get { return _msg_id; }
            set { _msg_id = value; }
        }
        private readonly List<string> _msg_params = new List<string>();
        [ProtoMember(2, Name = @"msg_params", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<string> msg_params
        {
            get { return _msg_params; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
