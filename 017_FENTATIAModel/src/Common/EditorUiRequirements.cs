namespace FENTATIA.Model.Common
{
    /// <summary>
    /// How an option editor wants to be hosted: as is (None), in the standard frame, outside a
    /// modal window, by an editor of its own elsewhere, or filling all the space available.
    /// </summary>
    public enum EditorUiRequirements
    {
        None = 0,
        Standard,
        NoModal,
        DelegateExternal,
        OptionFillsAllAvailableSpace
    }
}
