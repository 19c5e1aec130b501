/*
 * Encodes the counts for one mail group as four optional varint fields; group and arg are written
 * first, then the two counts, and any field equal to 0 is left out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// One mail group's counts: the group id and its search arg (together the group's key), the
    /// mails the server holds in it and how many of them are unread.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBMailGroupNum")]
    public class PBMailGroupNum : IExtensible
    {
        private int _group;
        [ProtoMember(1, IsRequired = false, Name = @"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        /// <summary>
        /// arg is 64-bit while group and both counts are 32-bit, so a key built from the pair needs
        /// a long for its second half.
        /// </summary>
        private long _arg;
        [ProtoMember(2, IsRequired = false, Name = @"arg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long arg
        {
            get { return _arg; }
            set { _arg = value; }
        }
        private int _num;
        [ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// Nothing here keeps noReadNum at or below num; the two counts are set and sent
        /// independently, so that relation must not be assumed after decoding.
        /// </summary>
        private int _noReadNum;
        [ProtoMember(4, IsRequired = false, Name = @"noReadNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int noReadNum
        {
            get { return _noReadNum; }
            set { _noReadNum = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
