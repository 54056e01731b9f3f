/*
 * Two nested enums label an operation's state and its step, and each member carries an Italian
 * Description attribute for display text.
 */
using System.ComponentModel;

namespace FENTATIA.Model.Management.CpyDataManager
{
    public class Enums
    {
        public enum Status
        {
            [Description("Errore")]
            Error,
            [Description("Errore ripristinabile")]
            Warning,
            /// <summary>
            /// This member shares Warning's Description text, so a label read from the attribute
            /// cannot tell the two apart.
            /// </summary>
            [Description("Errore ripristinabile")]
            BlokedWarning,
            [Description("In esecuzione")]
            Running,
            [Description("Completata")]
            Completed,
            [Description("Da eseguire")]
            TobeComputed
        }

        public enum Steps
        {
            [Description("Inizializzazione struttura")]
            InizializingStructure,
            [Description("Caricamento parametri")]
            DownloadingConfiguration,
        }
    }
}
