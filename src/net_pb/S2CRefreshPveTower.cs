/*
 * Holds cur_energy and max_energy as ints plus last_refresh_time as a 64-bit value, in protobuf
 * fields 1 to 3, with nothing in the class relating them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRefreshPveTower")]
    public class S2CRefreshPveTower : IExtensible
    {
        /// <summary>
        /// cur_energy is not checked against max_energy; any pair of ints is accepted exactly as
        /// sent.
        /// </summary>
        private int _cur_energy;
        [ProtoMember(1, IsRequired = false, Name = @"cur_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int cur_energy
        {
            get { return _cur_energy; }
            set { _cur_energy = value; }
        }
        private int _max_energy;
        [ProtoMember(2, IsRequired = false, Name = @"max_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int max_energy
        {
            get { return _max_energy; }
            set { _max_energy = value; }
        }
        /// <summary>
        /// A long rather than an int, so it can hold values above 2,147,483,647; 0 is treated as
        /// the default and is not written.
        /// </summary>
        private long _last_refresh_time;
        [ProtoMember(3, IsRequired = false, Name = @"last_refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long last_refresh_time
        {
            get { return _last_refresh_time; }
            set { _last_refresh_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
