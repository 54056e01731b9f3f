/*
 * Concrete ElementRevision that adds nothing, forwarding its empty, string and integer
 * constructors straight to the base class.
 */
namespace FENTATIA.Model.Common
{
    public class DummyRevision : ElementRevision
    {
        public DummyRevision() : base()
        { }

        /// <param name="revision"></param>
        public DummyRevision(string revision) : base(revision)
        { }
       
        /// <param name="revision"></param>
        public DummyRevision(int revision) : base(revision)
        { }
    }
}
