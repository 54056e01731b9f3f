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
    public abstract class Serializer
    {
        public abstract void Init(Project.Project inst);       
        public abstract StringBuilder GetDocument(bool isInfoToolDocument = false);

    }
}
