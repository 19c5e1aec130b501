/*
 * Pairs an int id with a long help value as two optional varints. Both default to 0 and are left
 * out when 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBTowerStore")]
    public class PBTowerStore : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private long _help;
        /// <summary>
        /// help is 64-bit while id is 32-bit, but a negative value in either is sign-extended and
        /// takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"help", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long help
        {
            get { return _help; }
            set { _help = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
