/*
 * Encodes a 2D integer point, x in field 1 and y in field 2; PBMarchInfo uses it for origin and
 * target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBPoint")]
    public class PBPoint : IExtensible
    {
        /// <summary>
        /// Both are plain varints: (3, -1) encodes as 08 03 for x and a one-byte tag plus ten bytes
        /// for y, 13 bytes in all, while (0, 0) encodes to nothing.
        /// </summary>
        private int _x;
        [ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        [ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
