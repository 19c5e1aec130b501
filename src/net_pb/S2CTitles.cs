using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CTitles")]
    public class S2CTitles : IExtensible
    {
        /// <summary>
        /// Never null; an empty list serializes to nothing, and a message with no titles decodes to
        /// an empty list.
        /// </summary>
        private readonly List<PBTitle> _titles = new List<PBTitle>();
        [ProtoMember(1, Name = @"titles", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBTitle> titles
        {
            get { return _titles; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
