using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CWonderOccupyRecords")]
    public class S2CWonderOccupyRecords : IExtensible
    {
        /// <summary>
        /// Never null and filled in place, so a reused instance gains the new records after the old
        /// ones.
        /// </summary>
        private readonly List<PBWonderOccupyRecord> _records = new List<PBWonderOccupyRecord>();
        [ProtoMember(1, Name = @"records", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBWonderOccupyRecord> records
        {
            get { return _records; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
