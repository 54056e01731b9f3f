namespace FENTATIA.Remote.Tasks
{
    /// <summary>
    /// The task types a cancel can name (TaskMessageFactory.GetCancel); 0, no type, cancels the
    /// running task.
    /// </summary>
    public enum TaskType
    {
        DaliScan = 1,
    }
}
