/*
 * Base view model for command panels. It holds the function id and the panel visibility as
 * change-notifying properties. It gives subclasses a virtual hook for recomputing visibility, and
 * it maps each live command to an icon pack URI. Both setters return early when the value is
 * unchanged, so PropertyChanged fires only on real changes. GetImagePath is a pure lookup keyed on
 * the command and, for a few contact commands, on the function's part number; it loads nothing
 * itself.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates
{
    public class CommandViewModel : UI.Controls.BaseViewModel
    {
        #region private members

        /// <summary>
        /// Backing field for FxId: the id of the function whose commands the panel shows.
        /// </summary>
        private int fxId;
        /// <summary>
        /// Backing field for IsCommandPanelVisible, changed only through the property so that
        /// bindings are notified.
        /// </summary>
        private bool isCommandPanelVisible;

        #endregion

        /// <summary>
        /// The installation the panels' functions are looked up in.
        /// </summary>
        protected static FENTATIA.Model.Installation.Installation CurrInstallation => FENTATIA.Model.Installation.Installation.GetInstance();

        #region public properties

        public int FxId
        {
            get { return fxId; }
            set
            {
                // Assigning an equal id returns before notifying, so re-setting the same function
                // causes no binding refresh.
                if (fxId == value)
                {
                    return;
                }

                // The field is written before OnPropertyChanged, so listeners reading FxId in the
                // handler see the new value.
                fxId = value;
                OnPropertyChanged(nameof(FxId));
            }
        }

        public bool IsCommandPanelVisible
        {
            get { return isCommandPanelVisible; }
            set
            {
                // Same early return as FxId: setting the current visibility again raises no
                // PropertyChanged.
                if (isCommandPanelVisible == value)
                {
                    return;
                }

                isCommandPanelVisible = value;
                OnPropertyChanged(nameof(IsCommandPanelVisible));
            }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Empty by default, so calling it on a base instance changes nothing; a subclass may
        /// override it to derive IsCommandPanelVisible from its own state.
        /// </summary>
        public virtual void UpdateCommandPannelVisibility()
        {
       
        }

        #region Imagen Rele
        /// <summary>
        /// Maps a live command to the pack URI of an icon in the FENTATIA.UI assembly resources.
        /// Every branch assigns a full URI, so renaming a resource means editing each matching
        /// case.
        /// </summary>
        protected string GetImagePath(FENTATIA.Model.LiveCommands.Commands command, string fxPartNumber)
        {
            // Every switch branch below, default included, assigns a new path, so this initial
            // value is always replaced before the return.
            string ImagePath = "pack://application:,,,/UWP.UI;component/Resources/error.png";
            // Example: FX_TEMPERATURE_REFRIGERACION_STOP lands on the cooling icon, the same as
            // the other three cooling commands. Any command value without a case falls to the
            // default branch.
            switch (command)
            {
                // An invalid analogue input reading is the one case that shows the error icon.
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEIN_INVALIDDATA:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.CONTACT_NC:
                    // For this one part number the CONTACT_NC icon becomes eventoff instead of
                    // eventon. CONTACT_NO below mirrors the swap, so the two commands still show
                    // opposite icons for every function.
                    if (fxPartNumber == "FN__IntruderSec002")
                    {
                        ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventoff.png";
                    }
                    else { 
                        ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventon.png";
                    }
                    break;
                // The four heating commands (OFF, STOP, BLOQ, ON) all share one icon, so the image
                // alone does not tell these states apart.
                case FENTATIA.Model.LiveCommands.Commands.FX_TEMPERATURE_CALEFACCION_OFF:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.FX_TEMPERATURE_CALEFACCION_STOP:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.FX_TEMPERATURE_CALEFACCION_BLOQ:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.FX_TEMPERATURE_CALEFACCION_ON:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32.png";
                    break;
                // The four cooling commands likewise share a single cooling icon.
                case FENTATIA.Model.LiveCommands.Commands.FX_TEMPERATURE_REFRIGERACION_OFF:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.FX_TEMPERATURE_REFRIGERACION_STOP:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.FX_TEMPERATURE_REFRIGERACION_BLOQ:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.FX_TEMPERATURE_REFRIGERACION_ON:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.CONTACT_NO:
                    // Mirror of the CONTACT_NC case: the same part number gets eventon here, and
                    // every other part number gets eventoff.
                    if (fxPartNumber == "FN__IntruderSec002")
                    {
                        ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventon.png";
                    }
                    else
                    {
                        ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventoff.png";
                    }
                    break;
                // CONTACT_CAMBIO is the only command mapped to the toggle icon.
                case FENTATIA.Model.LiveCommands.Commands.CONTACT_CAMBIO:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventtoggle.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.CONTACT_FORCEON:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventon.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.CONTACT_FORCEOFF:
                    // For this part number the enable and disable icons are swapped.
                    // CONTACT_FORCEOFF shows enable and CONTACT_CLEAR_FORCE shows disable; every
                    // other part number gets the opposite pair.
                    if (fxPartNumber == "FN__AnaloguePid001")
                    {
                        ImagePath = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                    }
                    else
                    {
                        ImagePath = "pack://application:,,,/UWP.UI;component/Resources/disable.png";
                    }                        
                    break;
                case FENTATIA.Model.LiveCommands.Commands.CONTACT_CLEAR_FORCE:
                    // Mirror of CONTACT_FORCEOFF for the same part number, so the two commands
                    // always show different icons.
                    if (fxPartNumber == "FN__AnaloguePid001")
                    {
                        ImagePath = "pack://application:,,,/UWP.UI;component/Resources/disable.png";
                    }
                    else
                    {
                        ImagePath = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                    }                        
                    break;
                case FENTATIA.Model.LiveCommands.Commands.CONTACT_TECLACORTA:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sms-32x32.png";
                    break;
                // Each zone command maps to its own numbered icon; that pairing exists only in
                // these cases, so a new zone command needs its own case here.
                case FENTATIA.Model.LiveCommands.Commands.ZONE_SABOTAJE:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/s1.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ZONE_AUSENCIA:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/s2.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ZONE_SALIDA:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/s3.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ZONE_PRESENCIA:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/s4.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ZONE_INTRUSION:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/s5.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ZONE_INCENDIO:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/s6.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ZONE_PRUEBA:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/s100.png";
                    break;
                // Partition armed and disarmed use the a and b icons.
                case FENTATIA.Model.LiveCommands.Commands.PARTITION_ARMADO:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/a.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.PARTITION_DESARMADO:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/b.png";
                    break;
                // Light readings use the lux sign. The percentage icon is shared by
                // ANALOGUEIN_CLD_PERCENT, ANALOGUEOUT_LEVEL and ANALOGUEOUT_NVALUE.
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEIN_CLD_LIGHT:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_lux.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEIN_CLD_PERCENT:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/percentage.png";
                    break;
                // Setting and clearing a lock reuse the event on and off icons.
                case FENTATIA.Model.LiveCommands.Commands.CONTACT_SET_LOCK:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventon.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.CONTACT_CLEAR_LOCK:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventoff.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEOUT_STOP:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/stop.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.TEMP_MODIFICA_EV_DACTIVE:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEOUT_LEVEL:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/percentage.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEOUT_NVALUE:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/percentage.png";
                    break;
                // ANALOGUEOUT_BRILLO and ANALOGUEOUT_OSCURO also reuse the event on and off icons,
                // as do ANALOGUEOUT_ON and ANALOGUEOUT_OFF below.
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEOUT_BRILLO:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventon.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEOUT_OSCURO:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventoff.png";
                    break;
                // ANALOGUEOUT_INCREMENT shows the pause icon.
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEOUT_INCREMENT:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/pause.png";
                    break;
                // No data shows the same empty measure-unit icon that the default branch returns.
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEOUT_NODATA:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_empty.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEOUT_ON:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventon.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEOUT_OFF:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventoff.png";
                    break;
                // CONTACT_FORCETOGGLE uses the on icon, not the toggle icon that CONTACT_CAMBIO
                // uses.
                case FENTATIA.Model.LiveCommands.Commands.CONTACT_FORCETOGGLE:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_eventon.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.TEMP_MODIFICA_REFRIGERAR:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/work.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.TEMP_MODIFICA_PAUSEA:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/timer.png";
                    break;
                // The two audio commands map to the play and stop master icons.
                case FENTATIA.Model.LiveCommands.Commands.FX_PRYV_AUDIO_ON:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/playmaster.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.FX_PYV_AUDIO_OFF:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/stopmaster.png";
                    break;
                case FENTATIA.Model.LiveCommands.Commands.ANALOGUEOUT_DISCONNECT_SENSOR:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/fx_disable_on.png";
                    break;
                // Any other command value gets the empty measure-unit icon rather than error.png.
                default:
                    ImagePath = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_empty.png";
                    break;
            }
            // Only a pack URI string is returned. No resource is loaded or checked here, so a
            // misspelled path shows up only where the URI is resolved.
            return ImagePath;
        }

        #endregion

        #endregion
    }
}
