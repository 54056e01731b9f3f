/*
 * Produces the remote servers document by passing the RemoteServersList property to
 * RemoteServersList.TransalteToXML. Init takes the installation but does nothing with it.
 */
using System.Text;

using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Core;



// ************************** SERIALIZATION CREATION  *************************


namespace FENTATIA.Model.Serializations.RemoteServers
{
    internal class RemoteServersSerializer : Serializer<RemoteServersTags>
    {       
        private RemoteServersList RemoteServersList { get; set; }

        public override void Init(FENTATIA.Model.Installation.Installation inst)
        {
           
        }

        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            return RemoteServersList.TransalteToXML(this.RemoteServersList);
        }
    }
}
