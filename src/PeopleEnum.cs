/// <summary>
/// Wraps the ushort-backed PeopleStateType enum, whose values are 0, 1 and 2.
/// </summary>
public static class PeopleEnum
{
    public enum PeopleStateType : ushort
    {
        Stay = 0,
        Walk,
        ZoneWalk,
    }
}
