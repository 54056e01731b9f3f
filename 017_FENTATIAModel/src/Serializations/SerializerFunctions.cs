/*
 * Serializes the shared Project's function data: Init has the singleton Project build its
 * functions JSON, and GetDocument appends that JSON to a fresh StringBuilder.
 */
using System.Text;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Serializations
{
    internal class SerializerFunctions : Serializer
    {
        private Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        public override void Init(Project.Project inst)
        {
            Project.CreateFileJsonFunctions();
        }

        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            var document = new StringBuilder();
            document.Append(Project.GetFileJsonFunctions());
            return document;
        }
    }
}
