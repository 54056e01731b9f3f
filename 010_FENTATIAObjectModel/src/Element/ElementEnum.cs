namespace FENTATIA.ObjectModel.Element
{
    public static class ElementEnum
    {
        /// <summary>
        /// Kind of a stored element. The value is stored as an integer with each element, so the
        /// order must not change.
        /// </summary>
        public enum ObjEnum
        {
            LOCATION,
            MODULE,
            GROUP,
            SIGNAL,
            FUNCTION
        }
    }
}
