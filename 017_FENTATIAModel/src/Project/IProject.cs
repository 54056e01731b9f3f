namespace FENTATIA.Model.Project
{
    /// <summary>
    /// The project (<see cref="Project"/>): its elements and their stored data.
    /// </summary>
    public interface IProject
    {
    }
}
