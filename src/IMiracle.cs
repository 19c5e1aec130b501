using net_pb;

/// <summary>
/// One march on the wonder's guard or attack list, linked to its neighbours (LastId, NextId are
/// their march ids, 0 at the ends).
/// </summary>
public interface IMiracle
{
}
