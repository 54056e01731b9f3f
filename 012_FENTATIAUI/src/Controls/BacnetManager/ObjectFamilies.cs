/*
 * Two object families, Module and Function; Module is zero, so the default.
 */
namespace FENTATIA.UI.Controls.BacnetManager
{
    public enum ObjectFamilies { Module, Function }
}
