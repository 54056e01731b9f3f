namespace FENTATIA.ObjectModel.Interfaces
{
    /// <summary>
    /// Hands out the ids of new options; a temporary id is negative.
    /// </summary>
    public interface IIdHelper
    {
        int GetNewId(bool? temp = false);
    }
}
