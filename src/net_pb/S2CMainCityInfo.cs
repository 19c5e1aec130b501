/*
 * Carries the repeated S2CBuildingInfo entries of tag 1 in a list created per instance; the
 * property has no setter, so deserialization and callers fill the same list, and an absent tag
 * leaves it empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CMainCityInfo")]
    public class S2CMainCityInfo : IExtensible
    {
        private readonly List<S2CBuildingInfo> _building_info = new List<S2CBuildingInfo>();
        [ProtoMember(1, Name = @"building_info", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CBuildingInfo> building_info
        {
            get { return _building_info; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
