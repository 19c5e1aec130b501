/*
 * Carries one 64-bit refreshTime under tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CDailyMission")]
    public class S2CDailyMission : IExtensible
    {
        /// <summary>
        /// A refreshTime of 0 is not written, so the reader gets 0 for both zero and missing; a
        /// value up to 127 takes a single byte after the tag.
        /// </summary>
        private long _refreshTime;
        [ProtoMember(1, IsRequired = false, Name = @"refreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long refreshTime
        {
            get { return _refreshTime; }
            set { _refreshTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
