/*
 * Protobuf message that carries a repeated list of PBPoint values as field 1, and keeps any
 * unknown fields so they survive a read and re-write.
 */
namespace net_pb {
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"C2SPirateStateCDs")]
    public class C2SPirateStateCDs : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;

        public C2SPirateStateCDs() {}

        /// <summary>
        /// The list is created once and has only a getter, so protobuf-net adds decoded items to it
        /// in place rather than replacing it.
        /// </summary>
        private readonly System.Collections.Generic.List<PBPoint> _points = new System.Collections.Generic.List<PBPoint>();
        [ProtoBuf.ProtoMember(1, Name=@"points", DataFormat = ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<PBPoint> points
        {
            get { return _points; }
        }

        /// <summary>
        /// Allocates the unknown-field store only when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
