using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CWarShipFormation")]
    public class S2CWarShipFormation : IExtensible
    {
        /// <summary>
        /// As with every int field here, 0 is both the default and the unset value, so a zero is
        /// never written.
        /// </summary>
        private int _airCraft;
        [ProtoMember(1, IsRequired = false, Name = @"airCraft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int airCraft
        {
            get { return _airCraft; }
            set { _airCraft = value; }
        }
        private int _formationId;
        [ProtoMember(2, IsRequired = false, Name = @"formationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int formationId
        {
            get { return _formationId; }
            set { _formationId = value; }
        }
        private int _mark;
        [ProtoMember(3, IsRequired = false, Name = @"mark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int mark
        {
            get { return _mark; }
            set { _mark = value; }
        }
        /// <summary>
        /// Repeated tag 4; each S2CGridWarShip is written as its own length-prefixed nested
        /// message.
        /// </summary>
        private readonly List<S2CGridWarShip> _ship = new List<S2CGridWarShip>();
        [ProtoMember(4, Name = @"ship", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CGridWarShip> ship
        {
            get { return _ship; }
        }
        private int _state;
        [ProtoMember(5, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
