/*
 * Parameterless delegate returning nothing, assignable from any void method without arguments.
 */
namespace FENTATIA.UI.Controls.CheckUpdate
{
    public delegate void CloseParentWindow();
}
