/*
 * Wraps a repeated list of S2CPirateCD messages under field 1, so several entries travel in one
 * message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPirateCDs")]
    public class S2CPirateCDs : IExtensible
    {
        /// <summary>
        /// The list reference is readonly and made at construction, so callers add to it rather
        /// than replace it.
        /// </summary>
        private readonly List<S2CPirateCD> _cds = new List<S2CPirateCD>();
        [ProtoMember(1, Name = @"cds", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CPirateCD> cds
        {
            get { return _cds; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
