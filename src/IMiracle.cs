using net_pb;

/// <summary>
/// One march on the wonder's guard or attack list, linked to its neighbours (LastId, NextId are
/// their march ids, 0 at the ends).
/// </summary>
public interface IMiracle
{
	PBMarchInfo MriacleMarch { get; set; }
	int AddOrDel { get; set; }
	int NextId { get; set; }
	int LastId { get; set; }
	int Fight { get; set; }
	int Index { get; set; }
}
