/*
 * Sends a repeated list of PBPlayerInfo messages as field 1, with each item written as its own
 * length-prefixed entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPlayerInfoList")]
    public class S2CPlayerInfoList : IExtensible
    {
        /// <summary>
        /// Never null; a message with no players decodes to an empty list rather than null.
        /// </summary>
        private readonly List<PBPlayerInfo> _players = new List<PBPlayerInfo>();
        [ProtoMember(1, Name = @"players", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBPlayerInfo> players
        {
            get { return _players; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
