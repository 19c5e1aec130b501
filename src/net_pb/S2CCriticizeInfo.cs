/*
 * Carries an integer criticize and a 64-bit criticizeLaterCD, both optional.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CCriticizeInfo")]
    public class S2CCriticizeInfo : IExtensible
    {
        /// <summary>
        /// criticize is a plain varint; a negative value takes ten bytes.
        /// </summary>
        private int _criticize;
        [ProtoMember(1, IsRequired = false, Name = @"criticize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int criticize
        {
            get { return _criticize; }
            set { _criticize = value; }
        }
        /// <summary>
        /// criticizeLaterCD is a long varint, so values beyond the int range fit; 0 is the default
        /// and is left out, making zero and absent identical to a reader.
        /// </summary>
        private long _criticizeLaterCD;
        [ProtoMember(2, IsRequired = false, Name = @"criticizeLaterCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long criticizeLaterCD
        {
            get { return _criticizeLaterCD; }
            set { _criticizeLaterCD = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
