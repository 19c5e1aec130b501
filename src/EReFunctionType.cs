/// <summary>
/// The Function column of the Resources table: which building a model row belongs to. The values
/// are the building types (BuildingType), so a plot casts its type to this to find its model rows.
/// </summary>
public enum EReFunctionType
{
}
