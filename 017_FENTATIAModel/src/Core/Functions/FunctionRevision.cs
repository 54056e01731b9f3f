/*
 * Gives functions their own revision type, built empty, from a string or from an Int32, each form
 * passed unchanged to ElementRevision.
 */
using System;
using FENTATIA.Model.Common;


namespace FENTATIA.Model.Core.Functions
{
    public class FunctionRevision : ElementRevision
    {
        public FunctionRevision() { }
        public FunctionRevision(string revision) : base(revision) { }
        public FunctionRevision(Int32 revision) : base(revision) { }
    }
}
