/*
 * Carries four integer fields as protobuf tags 1 to 4. Each is written as a varint and left out of
 * the encoding when it is zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPirate")]
    public class S2CPirate : IExtensible
    {
        private int _level;
        [ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _num;
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// endTime is a 32-bit int, so any time value sent here must fit in Int32; this class does
        /// not fix its unit.
        /// </summary>
        private int _endTime;
        [ProtoMember(3, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private int _marchId;
        [ProtoMember(4, IsRequired = false, Name = @"marchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// When createIfMissing is true this lazily creates the store for fields the class does not
        /// declare, so unknown tags read from the wire are kept and written back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
