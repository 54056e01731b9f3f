/*
 * Delegate type for a callback that takes no arguments and returns nothing.
 */
namespace FENTATIA
{
    public delegate void ElapsedSchedulerTask();
}
