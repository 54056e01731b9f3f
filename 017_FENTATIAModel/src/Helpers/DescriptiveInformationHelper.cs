/*
 * Keeps a process-wide cache that maps part-number keys to descriptive information: a datasheet
 * PDF, a JPG image and a description, all taken from a Product_DB folder next to the assembly. The
 * static constructor builds the single instance and resolves that folder's root.
 * LoadInfoForPartNumber must run before GetInfoByPartNumber or the indexer can find an entry,
 * because lookups never load anything. Part numbers are normalised before use: DCT drivers are
 * reduced to their base part number, and other part numbers have '_' turned into '-'. When a
 * part's folder is missing, placeholder UNAVAILABLE files are used instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Localization;
using static FENTATIA.Localization.Keys.Module;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Classe di supporto al recupero delle informazioni descrittive da inserire nel package
    /// </summary>
    public class DescriptiveInformationHelper
    {
        /// <summary>
        /// logger
        /// </summary>
        private static readonly Logger Logger;

        /// <summary>
        /// Istanza corrente di DescriptiveInformationHelper
        /// </summary>
        private static readonly DescriptiveInformationHelper DescInfo;

        /// <summary>
        /// Path del file corrente
        /// </summary>
        private static readonly string CurrentProcessPath;

        /// <summary>
        /// Struttura dati interna contenente le informazioni descrittive sulla base dei partNumber
        /// </summary>
        private readonly Dictionary<string, DescriptiveInformations> _infos;

        #region Costruttori

        /// <summary>
        /// Costruttore statico
        /// </summary>
        static DescriptiveInformationHelper()
        {
            Logger = NLog.LogManager.GetCurrentClassLogger();
            CurrentProcessPath = string.Empty;
            // Associazione istanza
            if (DescInfo == null)
            {
                DescInfo = new DescriptiveInformationHelper();
            }

            // The directory that contains this assembly is the root under which every Product_DB
            // path in this class is built.
            CurrentProcessPath = Path.GetDirectoryName(Assembly.GetAssembly(typeof(DescriptiveInformationHelper)).Location);
        }

        /// <summary>
        /// Restituisce il path del processo in esecuzione
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentProcessPath()
        {
            return CurrentProcessPath;
        }

        /// <summary>
        /// RRestituisce un'istanza di DescriptiveInformationHelper
        /// </summary>
        /// <returns></returns>
        public static DescriptiveInformationHelper GetInstance()
        {
            return DescInfo;
        }

        /// <summary>
        /// Costruttore privato di DescriptiveInformation
        /// </summary>
        private DescriptiveInformationHelper()
        {
            _infos = new Dictionary<string, DescriptiveInformations>();
        }

        #endregion Costruttori

        #region Accesso ai dati

        #region Generali

        /// <summary>
        ///  Restituisce la classe DescriptiveInformations usando il partNumber come indice
        /// </summary>
        /// <param name="partNumber"></param>
        /// <returns></returns>
        public DescriptiveInformations this[string partNumber]
        {
            get { return GetInfoByPartNumber(partNumber); }
        }

        /// <summary>
        /// Restituisce la classe DescriptiveInformations usando il partNumber come indice
        /// </summary>
        /// <param name="partNumber"></param>
        /// <returns></returns>
        public DescriptiveInformations GetInfoByPartNumber(string partNumber)
        {
            // Null or empty input returns null without logging a warning.
            if (string.IsNullOrEmpty(partNumber))
            {
                return null;
            }

            DescriptiveInformations info = null;

            // Per i driver DCT devo rimuovere l'underscore e ripristinare il trattino
            if (partNumber.Replace('-', '_').IsDriverDct())
            {
                // IsDriverDct and GetPartNumberDctBase are given the underscore form of the part
                // number. The base they return is converted back to hyphens, so the key matches
                // the one stored by LoadInfoForPartNumber.
                partNumber = partNumber.Replace('-', '_').GetPartNumberDctBase().Replace('_', '-');
            }
            else
            {
                // Non-DCT keys are normalised to hyphens, as they are when loaded.
                partNumber = partNumber.Replace('_', '-');
            }

            // A key that was never loaded logs a warning and yields null. Callers must therefore
            // load the entry first.
            if (_infos.ContainsKey(partNumber))
            {
                info = _infos[partNumber];
            }
            else
            {
                Logger.Warn("Richieste info non disponibili: PartNumber: " + partNumber);
            }
            return info;
        }

        /// <summary>
        /// Carica le informazioni descrittive per il partNumber.
        /// Se il partNumber non e' gia presente lo aggiungo altrimenti non effettuo nessuna operazione.
        /// </summary>
        /// <param name="partNumber"></param>
        public void LoadInfoForPartNumber(string partNumber)
        {
            if (string.IsNullOrEmpty(partNumber))
            {
                return;
            }
            var partNumberBaseDct = string.Empty;
            // This flag is computed once. It chooses the key form and is also passed to GetInfo,
            // which uses it to pick the description.
            var isDriverDct = partNumber.Replace('-', '_').IsDriverDct();
            if (isDriverDct)
            {
                partNumberBaseDct = partNumber.Replace('-', '_').GetPartNumberDctBase().Replace('_', '-');
            }

            // Non-DCT keys get the same hyphen normalisation that lookups apply.
            var infoKey = isDriverDct ? partNumber : partNumber.Replace('_', '-');
            // An existing key is left as it is, so repeated loads do no file-system work and the
            // first load wins.
            if (!_infos.ContainsKey(infoKey))
            {
                // The folder is looked up under partNumber exactly as it was passed in, while the
                // entry is stored under infoKey. For example, a non-DCT "X_1" reads folder "X_1"
                // but is stored as "X-1".
                var newInfoForPn = GetInfo(Path.Combine(CurrentProcessPath + @"\Product_DB\", partNumber), isDriverDct, partNumber);
                _infos.Add(infoKey, newInfoForPn);
            }
            // For a DCT driver the base part number is also stored. Lookups reduce DCT numbers to
            // this base, so it is the entry they find.
            if (!string.IsNullOrEmpty(partNumberBaseDct) && !_infos.ContainsKey(partNumberBaseDct))
            {
                var newInfoForPn = GetInfo(Path.Combine(CurrentProcessPath + @"\Product_DB\", partNumberBaseDct), isDriverDct, partNumberBaseDct);
                _infos.Add(partNumberBaseDct, newInfoForPn);
            }
        }

        /// <summary>
        /// Builds one entry from the given folder. It never returns null: when the folder is
        /// missing, the UNAVAILABLE placeholders fill every field.
        /// </summary>
        private static DescriptiveInformations GetInfo(string pathDirInfo, bool isDriverDct, string partNumber)
        {
            FileInfo datasheetFileInfo;
            FileInfo imageFileInfo;
            string description;

            // This looks for a .lnk file whose path is the parent of pathDirInfo with its
            // extension changed to "lnk". If that file exists, the folder branch is taken even
            // when the part-number folder does not exist.
            var isLink = File.Exists(Path.ChangeExtension(Path.GetDirectoryName(pathDirInfo), "lnk"));
            if (Directory.Exists(pathDirInfo) | isLink)
            {
                var infoForPartNumberActualCulture = new DirectoryInfo(pathDirInfo);
                // The suffix is "_" plus the three-letter ISO language name of the current
                // culture. For example, "ita" gives PN_ita.pdf. If that file does not exist, the
                // code falls back to PN_eng.pdf without checking whether that file exists.
                var actualCulture = "_" + Culture.Instance.CurrentCulture.ThreeLetterISOLanguageName;
                datasheetFileInfo = File.Exists(Path.Combine(infoForPartNumberActualCulture.FullName, partNumber + actualCulture + ".pdf")) ?
                    new FileInfo(Path.Combine(infoForPartNumberActualCulture.FullName, partNumber + actualCulture + ".pdf")) :
                    new FileInfo(Path.Combine(infoForPartNumberActualCulture.FullName, partNumber + "_eng.pdf"));
                // FileInfo does not require the file to exist, so the image path is stored whether
                // or not the JPG is present.
                imageFileInfo = new FileInfo(Path.Combine(infoForPartNumberActualCulture.FullName, partNumber + ".jpg"));
                // Every DCT driver except "SHOWEAGPS" gets the fixed text "Modbus device". All
                // other part numbers get their description from AllPartNumbers.
                if (isDriverDct && !partNumber.Equals("SHOWEAGPS"))
                {
                    description = "Modbus device";
                }
                else
                {
                    description = (string)AllPartNumbers.SearchDescription(partNumber);
                }
            }
            else
            {
                var defaultInfo = new DirectoryInfo(Path.Combine(CurrentProcessPath + @"\Product_DB\", "UNAVAILABLE"));
                datasheetFileInfo = new FileInfo(Path.Combine(defaultInfo.FullName, "UNAVAILABLE.pdf"));
                imageFileInfo = new FileInfo(Path.Combine(defaultInfo.FullName, "UNAVAILABLE.jpg"));
                if (isDriverDct && !partNumber.Equals("SHOWEAGPS"))
                {
                    description = "Modbus device";
                }
                else
                {
                    description = "UNAVAILABLE";
                }
            }
            var result = new DescriptiveInformations
            {
                DatasheetFileInfo = datasheetFileInfo,
                ImageFileInfo = imageFileInfo,
                Description = description
            };
            return result;
        }

        /// <summary>
        /// Metodo che restituisci il path della immagine associata a un determinato modulo
        /// </summary>
        /// <param name="modulePartNumber"></param>
        /// <returns></returns>
        public static string GetModuleImagePathByPartNumber(string modulePartNumber)
        {
            // Empty or null input returns string.Empty rather than the placeholder image path.
            if (string.IsNullOrEmpty(modulePartNumber))
            {
                return string.Empty;
            }

            // The same normalisation as in the lookups is applied, so the image folder name
            // follows the cache keys.
            var partNumberInfo = GetDescriptiveInformationPartNumber(modulePartNumber);
            FileInfo imageInfo;
            if (Directory.Exists(Path.Combine(CurrentProcessPath + @"\Product_DB", partNumberInfo)))
            {
                var infoForPartNumber = new DirectoryInfo(Path.Combine(CurrentProcessPath + @"\Product_DB", partNumberInfo));
                imageInfo = new FileInfo(Path.Combine(infoForPartNumber.FullName, partNumberInfo + ".jpg"));
            }
            else
            {
                var defaultInfo = new DirectoryInfo(Path.Combine(CurrentProcessPath + @"\Product_DB\", "UNAVAILABLE"));
                imageInfo = new FileInfo(Path.Combine(defaultInfo.FullName, "UNAVAILABLE.jpg"));
            }
            // The full path is returned whether or not the JPG file exists.
            return imageInfo.FullName;
        }

        #endregion Generali

        #region Utility

        /// <summary>
        /// Shared by the static image lookup. It applies the same DCT-base and hyphen rules as
        /// GetInfoByPartNumber and LoadInfoForPartNumber.
        /// </summary>
        private static string GetDescriptiveInformationPartNumber(string partNumber)
        {
            if (partNumber.Replace('-', '_').IsDriverDct())
            {
                partNumber = partNumber.Replace('-', '_').GetPartNumberDctBase().Replace('_', '-');
            }
            else
            {
                partNumber = partNumber.Replace('_', '-');
            }
            return partNumber;
        }

        #endregion Utility

        #endregion Accesso ai dati
    }
}
