/*
 * Carries five optional 32-bit integers, arg1 to arg5, as a protobuf-net message under tags 1 to
 * 5, each kept in a private field behind a plain property. Each member declares a default of zero,
 * so a zero is left out of the encoded bytes. A reader that finds no tag keeps the field's initial
 * zero, so a sent zero and an unsent field read back the same.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBArg3")]
    public class PBArg3 : IExtensible
    {
        private int _arg1;
        /// <summary>
        /// TwosComplement writes the int as a plain varint rather than zigzag, so a negative value
        /// such as -1 takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"arg1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int arg1
        {
            get { return _arg1; }
            set { _arg1 = value; }
        }
        private int _arg2;
        [ProtoMember(2, IsRequired = false, Name = @"arg2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int arg2
        {
            get { return _arg2; }
            set { _arg2 = value; }
        }
        private int _arg3;
        [ProtoMember(3, IsRequired = false, Name = @"arg3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int arg3
        {
            get { return _arg3; }
            set { _arg3 = value; }
        }
        private int _arg4;
        [ProtoMember(4, IsRequired = false, Name = @"arg4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int arg4
        {
            get { return _arg4; }
            set { _arg4 = value; }
        }
        private int _arg5;
        [ProtoMember(5, IsRequired = false, Name = @"arg5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int arg5
        {
            get { return _arg5; }
            set { _arg5 = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare, so data from a sender with more
        /// fields survives a decode and re-encode instead of being dropped.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject creates the store on first request only when
        /// createIfMissing is true; otherwise it may return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
