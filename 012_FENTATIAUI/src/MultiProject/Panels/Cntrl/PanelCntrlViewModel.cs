/*
 * Edits a controller profile. OnReload copies the seven profile fields (name, address, three
 * ports, note, MAC) from a DataCntrl into bindable properties. OnChangeCheck compares those
 * properties with the same fields to report unsaved edits, and OnSave writes them back. All three
 * overrides do nothing, or report no change, when the BaseData passed in is not a DataCntrl. Every
 * setter returns early on an equal value, so PropertyChanged fires only on real changes.
 * ControllerAddIsCollapsed and CntrlVisibility are never read from or written to the data.
 */
using System;
using System.Windows;
using FENTATIA.ObjectModel.Settings.Data;
using static FENTATIA.ObjectModel.Settings.DataEnum;

namespace FENTATIA.UI.MultiProject.Panels.Cntrl
{
    /// <summary>
    /// View-Model per la panel Controllers
    /// </summary>
    public class PanelCntrlViewModel : PanelBaseViewModel
    {
        //=========================================================================================
        // #region VARIABILI
        //-----------------------------------------------------------------------------------------
        private bool controllerAddIsCollapsed;
        /// <summary>
        /// Backing fields for the edited copy of the profile; the DataCntrl profile itself changes
        /// only when OnSave runs.
        /// </summary>
        private string name;
        private string address;
        private int sshPort;
        private int controllerPort;
        private int controllerSecurePort;
        private string note;
        private string mac;
        private Visibility cntrlVisibility;
        // #endregion
        //=========================================================================================

        //=========================================================================================
        // #region COSTRUTTORI
        //-----------------------------------------------------------------------------------------
        
        /// <summary>
        /// Costruttore del View-Model per la panel Controller
        /// </summary>
        /// <param name="pType"><see cref="DataType"/> di dati</param>
        /// <param name="pNum">pojectNumber del progetto collegato alla Panel</param>
        /// <param name="vm">View-Model di riferimento</param>
        public PanelCntrlViewModel(DataType pType, int pNum, MultiProjectViewModel vm) : base(pType, pNum, vm)
        {
            _vm = vm;

            // The panel starts with the add-controller layout collapsed. The field defaults to
            // false, so this assignment passes the equality guard and raises PropertyChanged once.
            ControllerAddIsCollapsed = true;
        }
        // #endregion
        //=========================================================================================

        //=========================================================================================
        // #region PROPRIETA
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Proprietà di collapse layout Controllers
        /// </summary>
        public bool ControllerAddIsCollapsed
        {
            get => controllerAddIsCollapsed;
            set
            {
                // Equal values return early, so a binding that writes back the same state does not
                // raise a second notification.
                if (controllerAddIsCollapsed == value)
                    return;

                controllerAddIsCollapsed = value;
                OnPropertyChanged(nameof(ControllerAddIsCollapsed));
            }
        }
        // #endregion
        //=========================================================================================
        
        //=========================================================================================
        // #region METODI OVERRIDE
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Passaggio dei dati dal <see cref="BaseData"/> alla <see cref="PanelBaseViewModel"/>
        /// </summary>
        /// <param name="baseData">Dati sorgenti</param>
        protected override void OnReload (BaseData baseData)
        {
            // The pattern match is false for null as well as for any other BaseData subtype, so
            // such input leaves every property untouched and throws nothing here.
            if (!(baseData is DataCntrl panelData))
                return;

            // Each assignment goes through its setter, so only the fields whose value differs from
            // the current one raise PropertyChanged.
            Name = panelData.Profile.Name;
            Address = panelData.Profile.Address;
            SshPort = panelData.Profile.SshPort;
            ControllerPort = panelData.Profile.ControllerPort;
            ControllerSecurePort = panelData.Profile.ControllerSecurePort;
            Note = panelData.Profile.Note;
            Mac = panelData.Profile.Mac;
        }
        
        /// <summary>
        /// Controllo se la <see cref="PanelBaseViewModel"/> è stata modificata rispetto ai <see cref="BaseData"/>
        /// </summary>
        /// <param name="baseData">Dati di riferimento</param>
        /// <returns>Esito controllo</returns>
        protected override bool OnChangeCheck(BaseData baseData)
        {
            // hasChanged is OR-ed with every comparison, so one differing field is enough to
            // return true, and all seven comparisons are still evaluated. Example: if only
            // ControllerPort went from 100 to 101, six comparisons yield false and one yields
            // true, so the method returns true.
            var hasChanged = false;

            if (baseData is DataCntrl panelData)
            {
                // String != compares contents ordinally, the same rule the setters use. null
                // equals only null, so null against an empty string counts as a change.
                hasChanged |= Name != panelData.Profile.Name;
                hasChanged |= Address != panelData.Profile.Address;
                hasChanged |= SshPort != panelData.Profile.SshPort;
                hasChanged |= ControllerPort != panelData.Profile.ControllerPort;
                hasChanged |= ControllerSecurePort != panelData.Profile.ControllerSecurePort;
                hasChanged |= Note != panelData.Profile.Note;
                hasChanged |= Mac != panelData.Profile.Mac;
            }

            // Stays false when baseData is not a DataCntrl, because no comparison ran.
            return hasChanged;
        }

        /// <summary>
        /// Salva i dati dalla <see cref="PanelBaseViewModel"/> sul <see cref="BaseData"/>
        /// </summary>
        /// <param name="baseData">Dati di riferimento</param>
        protected override void OnSave(BaseData baseData)
        {
            // Same type guard as OnReload: any other BaseData, or null, is left unchanged.
            if (!(baseData is DataCntrl panelData))
                return;

            // Mirrors OnReload field for field. The collapse and visibility properties are not
            // written.
            panelData.Profile.Name                  =  Name;
            panelData.Profile.Address               =  Address;
            panelData.Profile.SshPort               =  SshPort;
            panelData.Profile.ControllerPort        =  ControllerPort;
            panelData.Profile.ControllerSecurePort  =  ControllerSecurePort;
            panelData.Profile.Note                  =  Note;
            panelData.Profile.Mac                   =  Mac;
        }

        // #endregion
        //=========================================================================================

        //=========================================================================================
        // #region PROPRIETA PUBBLICHE
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Nome logico del controller
        /// </summary>
        public string Name
        {
            get => name;
            set
            {
                // Ordinal comparison: a change in letter case alone counts as a change and is
                // notified, while null over null is ignored.
                if (string.Equals(name, value, StringComparison.Ordinal))
                    return;

                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Indirizzo IP
        /// </summary>
        public string Address
        {
            get => address;
            set
            {
                if (string.Equals(address, value, StringComparison.Ordinal))
                    return;

                address = value;
                OnPropertyChanged(nameof(Address));
            }
        }

        /// <summary>
        /// Porta SSH
        /// </summary>
        public int SshPort
        {
            get => sshPort;
            set
            {
                // Stored as given, with no range check: zero, negative or above-65535 values are
                // accepted and saved unchanged.
                if (sshPort == value)
                    return;

                sshPort = value;
                OnPropertyChanged(nameof(SshPort));
            }
        }

        /// <summary>
        /// Porta Controller
        /// </summary>
        public int ControllerPort
        {
            get => controllerPort;
            set
            {
                if (controllerPort == value)
                    return;

                controllerPort = value;
                OnPropertyChanged(nameof(ControllerPort));
            }
        }

        /// <summary>
        /// Porta Controller Secure
        /// </summary>
        public int ControllerSecurePort
        {
            get => controllerSecurePort;
            set
            {
                if (controllerSecurePort == value)
                    return;

                controllerSecurePort = value;
                OnPropertyChanged(nameof(ControllerSecurePort));
            }
        }

        /// <summary>
        /// Note sul Controller
        /// </summary>
        public string Note
        {
            get => note;
            set
            {
                if (string.Equals(note, value, StringComparison.Ordinal))
                    return;

                note = value;
                OnPropertyChanged(nameof(Note));
            }
        }

        /// <summary>
        /// Mac Address del Controller
        /// </summary>
        public string Mac
        {
            get => mac;
            set
            {
                if (string.Equals(mac, value, StringComparison.Ordinal))
                    return;

                mac = value;
                OnPropertyChanged(nameof(Mac));
            }
        }

        /// <summary>
        /// Visibilità del Controller
        /// </summary>
        public Visibility CntrlVisibility
        {
            get => cntrlVisibility;
            set
            {
                // Visibility is a value-type enum, so == compares the actual state.
                if (cntrlVisibility == value)
                    return;

                cntrlVisibility = value;
                OnPropertyChanged(nameof(CntrlVisibility));
            }
        }
        // #endregion
        //=========================================================================================
    }
}
