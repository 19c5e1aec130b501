/*
 * Lists integer goodId values plus two integer counters, refNum and refTime, in one optional
 * protobuf message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CBlackMarket")]
    public class S2CBlackMarket : IExtensible
    {
        /// <summary>
        /// Each goodId is written as its own tag-and-varint pair, since IsPacked is not set; three
        /// small ids cost three tag bytes plus three value bytes.
        /// </summary>
        private readonly List<int> _goodId = new List<int>();
        [ProtoMember(1, Name = @"goodId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> goodId
        {
            get { return _goodId; }
        }
        /// <summary>
        /// refNum and refTime use plain varints, so a negative value costs ten bytes; zero is left
        /// out.
        /// </summary>
        private int _refNum;
        [ProtoMember(2, IsRequired = false, Name = @"refNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int refNum
        {
            get { return _refNum; }
            set { _refNum = value; }
        }
        private int _refTime;
        [ProtoMember(3, IsRequired = false, Name = @"refTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int refTime
        {
            get { return _refTime; }
            set { _refTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
