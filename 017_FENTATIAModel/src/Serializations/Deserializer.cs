using System.Globalization;
using System.Text;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using Utils = FENTATIA.DataAccess.PlantDbManager.Common.Utils;

namespace FENTATIA.Model.Serializations
{
    /// <summary>
    /// Base for readers that map tag names in a saved document onto the enum T; each subclass
    /// supplies its own document and parsing.
    /// </summary>
    public abstract class Deserializer<T>
    {
        public abstract void SetDocument(StringBuilder theDoc);

        /// <summary>
        /// Lingua Invariant Culture
        /// </summary>
        public CultureInfo InvariantCulture
        {
            get
            {
                return CultureInfo.InvariantCulture;
            }
        }

        /// <summary>
        /// Must run before any member that reads Installation, which stays null until this sets it.
        /// </summary>
        public virtual void Init(FENTATIA.Model.Installation.Installation inst)
        {
            Installation = inst;
        }

        protected FENTATIA.Model.Installation.Installation Installation { get; set; }

        /// <summary>
        /// Restitusce l'enum a partire dal tag
        /// Uso il C# 4.0 per effettuare la conversione da stringa a enumerazione
        /// </summary>
        protected T GetTag(string tagName)
        {
            // Tag names must match T's member names as the conversion expects; otherwise the
            // conversion's own failure behaviour applies.
            return Utils.ConvertToEnum<T>(tagName);
        }

        /// <summary>
        /// Restituisce la subfamily a partire dal nome
        /// </summary>
        protected ElementFamilies GetSubFamily(string name)
        {
            return Utils.ConvertToEnum<ElementFamilies>(name);
        }
    }
}
