/// <summary>
/// Kinds of the people walking in the city (rows of the People table): EMOVE are the ones that
/// walk, that is, have a speed.
/// </summary>
public enum EWalkPeopleType
{
    EMOVE = 0,
}
