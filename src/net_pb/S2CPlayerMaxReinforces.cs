/*
 * Carries a repeated list of integers named grids as field 1, with each value written as a varint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPlayerMaxReinforces")]
    public class S2CPlayerMaxReinforces : IExtensible
    {
        /// <summary>
        /// IsPacked is not set, so protobuf-net writes each int with its own tag; an empty list
        /// adds no bytes.
        /// </summary>
        private readonly List<int> _grids = new List<int>();
        [ProtoMember(1, Name = @"grids", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> grids
        {
            get { return _grids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
