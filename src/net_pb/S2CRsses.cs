using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRsses")]
    public class S2CRsses : IExtensible
    {
        private int _universeWarUnlokId;
        /// <summary>
        /// Written as a two's complement varint; a value of 0 equals the DefaultValue, so it is not
        /// written, and a reader that finds the field absent also gets 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"universeWarUnlokId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int universeWarUnlokId
        {
            get { return _universeWarUnlokId; }
            set { _universeWarUnlokId = value; }
        }
        /// <summary>
        /// No setter, so deserializing adds to this list; merging into an instance that already
        /// holds items appends after them.
        /// </summary>
        private readonly List<PBRss> _rsses = new List<PBRss>();
        [ProtoMember(2, Name = @"rsses", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBRss> rsses
        {
            get { return _rsses; }
        }
        private readonly List<PBMarchInfo> _marches = new List<PBMarchInfo>();
        [ProtoMember(3, Name = @"marches", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBMarchInfo> marches
        {
            get { return _marches; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this; with createIfMissing false the result can be null, and with
        /// true the extension is created and stored on first use.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
