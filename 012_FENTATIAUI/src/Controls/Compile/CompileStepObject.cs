/*
 * Holds the display state of one step in a compile run: its order number, localized main and
 * secondary descriptions, a key name and the pack URI of the image that shows the step's state.
 * Each setter raises a change notification only when the value actually differs. Setting the image
 * path also notifies IsRotating and ToolTipDescription, because both are computed from that path
 * on every read. The three Visibility properties read the tool type of the singleton installation
 * on each get, so they need an installation with a current tool version.
 */
using FENTATIA.UI.Common;
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Extensions;
using System;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Controls.Compile
{
    /// <summary>
    /// Shared string constants: pack URIs of the state images, and step identifiers whose values
    /// are the constant names without underscores.
    /// </summary>
    class Constants
    {
        /// <summary>
        /// Image paths compared by exact string equality in IsRotating and GetToolTipDescription,
        /// so a path must match these constants character for character to be recognised.
        /// </summary>
        public const String STATE_ERROR = "pack://application:,,,/UWP.UI;component/Resources/error.png";
        public const String STATE_WARNING = "pack://application:,,,/UWP.UI;component/Resources/warning.png";
        public const String STATE_BLOKEDWARNING = "pack://application:,,,/UWP.UI;component/Resources/blockedwarning.png";
        public const String STATE_RUNNING = "pack://application:,,,/UWP.UI;component/Resources/progress.png";
        public const String STATE_COMPLETED = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
        public const String STATE_TOBECOMPUTED = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png";


        public const String ACT_Inizializing_Structure = "InizializingStructure";
        public const String ACT_Validate_Configuration = "ValidateConfiguration";
        public const String ACT_Calculating_DctMessages = "CalculatingDctMessages";
        public const String ACT_CalculatingDatabaseSignal = "CalculatingDatabaseSignal";
        public const String ACT_Calculating_Groups = "CalculatingGroups";
        public const String ACT_Calculating_WirelessParameters = "CalculatingWirelessParameters";
        public const String ACT_Calculating_ModbusMap = "CalculatingModbusMap";
        public const String ACT_Calculating_BacnetMap = "CalculatingBacnetMap";
        public const String ACT_Calculating_LoRa = "CalculatingLoRa";
        public const String ACT_Calculating_Sb2Cpy24Data = "CalculatingSb2Cpy24Data";
        public const String ACT_CalculatingChannels = "CalculatingChannels";
        public const String ACT_UpdatingConsumption = "UpdatingConsumption";
        public const String ACT_CompilingModulesEEprom = "CompilingModulesEEprom";
        public const String ACT_Saving_Configuration_File = "SavingConfigurationFile";
    }

    public class CompileStepObject : BaseViewModel
    {
        #region Private Variables

        string icr;
        private int _index;
        private BaseKey _mainDescription;
        private BaseKey _subDescription;
        private string _currentStateImagePath;

        #endregion

        #region "Bacnet"
        /// <summary>
        /// Visible only for the Pannello_XTree, Colibrì and BACnet_GateWay_IB tool types, and
        /// Collapsed for all others; no change notification is raised for it in this class, so a
        /// binding picks up a tool change only when it re-reads the property.
        /// </summary>
        public Visibility IsBacnetTool
        {
            get
            {
                if (CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.Pannello_XTree &&
                    CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.Colibrì &&
                    CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.BACnet_GateWay_IB)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Same test as IsBacnetTool without Colibrì, so a Colibrì tool shows the BACnet elements
        /// but collapses these.
        /// </summary>
        public Visibility IsCarParkTool
        {
            get
            {
                if (CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.Pannello_XTree &&
                    CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.BACnet_GateWay_IB)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        #endregion
        #region "DCT"
        public Visibility IsDctVisible
        {
            get
            {
                // The inverse pattern: DCT elements are hidden only for Etere and shown for every
                // other tool type.
                if (CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.Etere)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        #endregion
        #region Private Properties

        /// <summary>
        /// Resolved through GetInstance on every access rather than cached, so each Visibility
        /// getter reads whatever installation is current at that moment.
        /// </summary>
        private static Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();

        #endregion

        #region Public Properties


        public string StepKeyName
        {
            get { return icr; }
            set
            {
                // Ordinal comparison, so values that differ only in letter case count as a change
                // and raise the notification.
                if (String.Equals(icr, value, StringComparison.Ordinal)) return;

                icr = value;

                OnPropertyChanged("StepKeyName");
            }
        }

        /// <summary>
        /// Numero d'ordine dello step
        /// </summary>
        public int Index
        {
            get { return _index; }
            set
            {
                if (_index != value)
                {
                    _index = value;
                    OnPropertyChanged("Index");
                }
            }
        }

        /// <summary>
        /// Descrizione principale dello step
        /// </summary>
        public BaseKey MainDescription
        {
            get { return _mainDescription; }
            set
            {
                if (_mainDescription != value)
                {
                    _mainDescription = value;
                    OnPropertyChanged("MainDescription");
                }
            }
        }
        /// <summary>
        /// Descrizione secondaria dello step
        /// </summary>
        public BaseKey SubDescription
        {
            get { return _subDescription; }
            set
            {
                if (_subDescription != value)
                {
                    _subDescription = value;
                    OnPropertyChanged("SubDescription");
                }
            }
        }
        /// <summary>
        /// Proprietà che indica se l'immagine è quella dell compilazione in corso
        /// </summary>
        public bool IsRotating
        {
            // True only while the path is exactly STATE_RUNNING; any other path, including null,
            // gives false.
            get { return CurrentStateImagePath == Constants.STATE_RUNNING; }
        }
        /// <summary>
        /// Percorso immagine corrente
        /// </summary>
        public string CurrentStateImagePath
        {
            get { return _currentStateImagePath; }
            set
            {
                if (_currentStateImagePath != value)
                {
                    _currentStateImagePath = value;
                    OnPropertyChanged("CurrentStateImagePath");
                    // IsRotating and ToolTipDescription have no backing fields, so without these
                    // extra notifications bound controls would keep showing values from the
                    // previous image.
                    OnPropertyChanged("IsRotating");
                    OnPropertyChanged("ToolTipDescription");
                }
            }
        }
        /// <summary>
        /// Descrizione del tooltip dell'immagine
        /// </summary>
        public string ToolTipDescription
        {
            get
            {
                // Reads the field directly; the result is a freshly localized string on each get.
                return GetToolTipDescription(_currentStateImagePath);
            }
        }

        /// <summary>
        /// Recupero il tooltip dell'immagine attualmente in uso
        /// </summary>
        /// <param name="currentStateImagePath"></param>
        /// <returns></returns>
        private string GetToolTipDescription(string currentStateImagePath)
        {
            // Maps each state image to its localized label: for example, setting
            // CurrentStateImagePath to STATE_COMPLETED gives the Completed label.
            switch (currentStateImagePath)
            {
                case Constants.STATE_ERROR:
                    return UILabels.Error.Localize();

                case Constants.STATE_WARNING:
                    return UILabels.Warning.Localize();

                case Constants.STATE_RUNNING:
                    return UILabels.Runnning.Localize();

                case Constants.STATE_COMPLETED:
                    return UILabels.Completed.Localize();

                case Constants.STATE_TOBECOMPUTED:
                    return UILabels.ToBeComputed.Localize();

                // Any path without a case of its own, including STATE_BLOKEDWARNING and null,
                // falls through to the Error label.
                default:
                    return UILabels.Error.Localize();
            }
        }

        #endregion

    }
}
