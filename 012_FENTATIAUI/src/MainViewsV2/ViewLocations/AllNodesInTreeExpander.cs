/*
 * Declares a parameterless delegate returning nothing, so any such void method can be assigned.
 */
namespace FENTATIA.UI.MainViewsV2.ViewLocations
{
    public delegate void AllNodesInTreeExpander();
}
