/*
 * Last command states; Unknown is zero, so an unset field of this type reads as Unknown.
 */
namespace FENTATIA.UI.ModuleManager.DaliT8
{
    public enum LastCmdEnum
    {
        Unknown,
        Pending,
        Level,
        Blinking,
        Max,
        Min,
        Off
    }
}
