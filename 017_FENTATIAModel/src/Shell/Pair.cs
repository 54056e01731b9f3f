namespace FENTATIA.Model.Shell
{
    /// <summary>
    /// Two objects held together (GetGraphviz keeps its graph's edges as pairs).
    /// </summary>
    public class Pair
    {
        public object First { get; set; }

        public object Second { get; set; }
    }
}
