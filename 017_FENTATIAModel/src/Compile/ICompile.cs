/*
 * Internal contract for a compile step, run through one MakeJob call.
 */
namespace FENTATIA.Model.Compile
{
    internal interface ICompile
    {
        void MakeJob();
    }
}
