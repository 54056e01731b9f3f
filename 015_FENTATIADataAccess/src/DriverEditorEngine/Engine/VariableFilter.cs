namespace FENTATIA.DataAccess.DriverEditorEngine.Engine
{
    /// <summary>
    /// Plain settings holder. Every value starts at zero, and nothing here checks its range.
    /// </summary>
    public class VariableFilter
    {
        public int FunctionRead { get; set; } = 0;
        public int FunctionWrite { get; set; } = 0;
        /// <summary>
        /// Priority id used to differentiate variables in the same frame, when frame is near its timeout end
        /// </summary>
        public int Priority { get; set; } = 0;

        /// <summary>
        /// With this timer value you can filter the variable querying if the variable wasn't updated already in this timer time. 
        /// </summary>
        public int Timer { get; set; } = 0;
    }
}
