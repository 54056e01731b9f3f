/*
 * Serializes the shared Project's element data: Init has that singleton build its JSON, and
 * GetDocument then copies the project's JSON text into a new StringBuilder.
 */
using System.Text;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Serializations
{
    public class SerializerElements : Serializer
    {
        private Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
   
        public override void Init(Project.Project inst)
        {
            Project.CreateFileJson();
        }

        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            var document = new StringBuilder();
            document.Append(Project.GetFileJson());
            return document;
        }
    }
}
