/*
 * Records one purchase entry: an int airCraftInfoId (tag 1) and a 64-bit buyTime (tag 2). It
 * serves as the element type of the S2CAirCraftShowBuys list. A zero in either field is omitted
 * when writing and reads back as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAirCraftShowBuy")]
    public class S2CAirCraftShowBuy : IExtensible
    {
        private int _airCraftInfoId;
        [ProtoMember(1, IsRequired = false, Name = @"airCraftInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int airCraftInfoId
        {
            get { return _airCraftInfoId; }
            set { _airCraftInfoId = value; }
        }
        /// <summary>
        /// Held as a long, so values beyond the int range fit; as a varint, small values still take
        /// only a few bytes.
        /// </summary>
        private long _buyTime;
        [ProtoMember(2, IsRequired = false, Name = @"buyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long buyTime
        {
            get { return _buyTime; }
            set { _buyTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
