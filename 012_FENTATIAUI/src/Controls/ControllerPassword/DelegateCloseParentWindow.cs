/*
 * A void delegate taking no arguments; any matching method or lambda can be assigned.
 */
namespace FENTATIA.UI.Controls.ControllerPassword
{
    public delegate void DelegateCloseParentWindow();
}
