/*
 * Two abstract writer bases that each build a whole document into a StringBuilder: one is set up
 * from a project, the other from an installation, and the generic one also offers helpers that
 * wrap text in XML tags named after its enum's members.
 */
using System.Text;

using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.ToolBehaviour;
using NLog;
using FENTATIA.Model.Settings;

namespace FENTATIA.Model.Serializations
{
    /// <summary>
    /// Project-based writer contract; unlike the generic base it has no tag helpers, so subclasses
    /// format their own output.
    /// </summary>
    public abstract class Serializer
    {
        public abstract void Init(Project.Project inst);       
        public abstract StringBuilder GetDocument(bool isInfoToolDocument = false);

    }

    /// <summary>
    /// Base for the writers of the older XML configuration: each subclass takes the installation in Init and
    /// writes its document with the tags of the enum T.
    /// </summary>
    public abstract class Serializer<T> where T : struct, System.Enum
    {
        public abstract void Init(FENTATIA.Model.Installation.Installation inst);
        public abstract StringBuilder GetDocument(bool isInfoToolDocument = false);

        protected FENTATIA.Model.Installation.Installation Installation => FENTATIA.Model.Installation.Installation.GetInstance();

        protected string GetAsXMLTagOpen(T tag)
        {
            return string.Format("<{0}>", tag.ToString().ToLower());
        }

        protected string GetAsXMLTagClose(T tag)
        {
            return string.Format("</{0}>", tag.ToString().ToLower());
        }

        protected virtual string GetAsXML(T tag, string tagContent, bool encodeToBase64 = false)
        {
            // Tag text is the enum member name in lower case, so a member Module gives
            // <module>...</module>; content is never XML-escaped here, and is Base64-encoded first
            // only when encodeToBase64 is set.
            return string.Format("{0}{1}{2}", GetAsXMLTagOpen(tag), encodeToBase64 ? tagContent.ToBase64String() : tagContent, GetAsXMLTagClose(tag));
        }
    }
}
