namespace FENTATIA.Model.Project
{
    /// <summary>
    /// A sub-project of the workspace (Project implements it; nothing calls through it yet).
    /// </summary>
    public interface IProject
    {
    }
}
