namespace FENTATIA.Model.Core.Groups
{
    /// <summary>
    /// A group holding gears (<see cref="GroupGears"/>).
    /// </summary>
    public interface IGroupGears : IGroup
    {
    }
}
