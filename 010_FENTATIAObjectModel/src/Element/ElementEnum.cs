namespace FENTATIA.ObjectModel.Element
{
    /// <summary>
    /// Kinds of project element stored in the element table; the database keeps the integer value.
    /// </summary>
    public static class ElementEnum
    {
        public enum ObjEnum
        {
            LOCATION,
            FUNCTION,
            MODULE,
            GROUP,
            SIGNAL
        }
    }
}
