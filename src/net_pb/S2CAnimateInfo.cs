using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// The daily activity panel: scores holds each task's points so far (key: BehaviorAndScore id),
    /// boxes each chest of the bar (key: PointsCorrespondingReward id, value 1 once claimed), and
    /// lef_time the seconds until the day's points are reset.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CAnimateInfo")]
    public class S2CAnimateInfo : IExtensible
    {
        private readonly List<PBIntKeyValue> _scores = new List<PBIntKeyValue>();
        [ProtoMember(1, Name = @"scores", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> scores
        {
            get { return _scores; }
        }
        private readonly List<PBIntKeyValue> _boxes = new List<PBIntKeyValue>();
        [ProtoMember(2, Name = @"boxes", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> boxes
        {
            get { return _boxes; }
        }
        private int _lef_time;
        [ProtoMember(3, IsRequired = false, Name = @"lef_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int lef_time
        {
            get { return _lef_time; }
            set { _lef_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
