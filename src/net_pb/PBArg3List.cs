/*
 * Wraps a repeated PBArg3 under tag 1 so a list of argument groups travels as one protobuf-net
 * message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBArg3List")]
    public class PBArg3List : IExtensible
    {
        /// <summary>
        /// The list is created up front and has no setter, so decoding appends items to this same
        /// instance and callers fill it with Add.
        /// </summary>
        private readonly List<PBArg3> _args = new List<PBArg3>();
        [ProtoMember(1, Name = @"args", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBArg3> args
        {
            get { return _args; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
