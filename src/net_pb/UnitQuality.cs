using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// The quality of a carrier or plane (CVData's quality): 2 green, 3 blue, 4 purple, 5 orange.
    /// </summary>
    [ProtoContract(Name = @"UnitQuality")]
    public enum UnitQuality
    {
        [ProtoEnum(Name = @"UNIT_QUANLITY_GREEN")]
        UNIT_QUANLITY_GREEN = 2,

        [ProtoEnum(Name = @"UNIT_QUANLITY_BLUE")]
        UNIT_QUANLITY_BLUE = 3,

        [ProtoEnum(Name = @"UNIT_QUANLITY_PURPLE")]
        UNIT_QUANLITY_PURPLE = 4,

        [ProtoEnum(Name = @"UNIT_QUANLITY_ORANGE")]
        UNIT_QUANLITY_ORANGE = 5
    }
}
