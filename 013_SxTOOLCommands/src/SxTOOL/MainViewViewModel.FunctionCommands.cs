/*
 * Exposes the main view's commands as bindable properties of the view model, each holding one
 * CustomizableCommand and grouped into regions by area. Every property is backed by its own
 * private field; the getter only reads that field, and the setter skips an equal value, stores the
 * new one, then calls OnPropertyChanged with the property's name. The compatibility commands also
 * raise a notice for a matching BindingVisibility name, so anything bound to that flag is
 * refreshed whenever the command is replaced or cleared. No property reads or writes another's
 * field, so commands can be assigned in any order, and each stays null until something assigns it.
 */
namespace SxTOOL
{
    using Dispatcher.Library;
    using NLog;
    using SxTOOL.Commands;
    using System;
    using System.Collections.Concurrent;
    using System.Windows;
    using FENTATIA.UI.Controls;

    public partial class MainViewViewModel : BaseViewModel
    {
        #region Adding new functions
        #region ToolSetupWindow

        /// <summary>
        /// Plain command property: one backing field, one notice, and no other property is told
        /// when it changes.
        /// </summary>
        public CustomizableCommand OpenSubProjectSetup
        {
            get
            {
                // The getter creates nothing lazily, so a binding that reads this before any
                // assignment receives null.
                return this._openSubProjectSetup;
            }

            set
            {
                // Every setter in this class has the same shape. It returns early when the value
                // is unchanged, stores the new command, then raises a change notice under the
                // exact property name. The string must match the property name, because a
                // misspelled name compiles without error but leaves the binding showing the old
                // command.
                if (object.Equals(this._openSubProjectSetup, value)) return;
                // Storing before notifying means any handler that reads OpenSubProjectSetup during
                // the notice already gets the new command rather than the old one.
                this._openSubProjectSetup = value;
                this.OnPropertyChanged("OpenSubProjectSetup");
            }
        }

        /// <summary>
        /// Same plain shape as OpenSubProjectSetup; replacing this command leaves every other
        /// command and notice untouched.
        /// </summary>
        public CustomizableCommand OpenMasterProjectSettings
        {
            get
            {
                return this._openMasterProjectSettings;
            }

            set
            {
                // Worked case: assigning command A sends one notice, and assigning A again stops
                // here, so listeners see exactly one change for the two calls.
                if (object.Equals(this._openMasterProjectSettings, value)) return;
                this._openMasterProjectSettings = value;
                // The notice is raised only after the field holds the new value, so a listener
                // that re-reads the property sees the replacement.
                this.OnPropertyChanged("OpenMasterProjectSettings");
            }
        }

        #endregion

        #region GeneralCommands

        /// <summary>
        /// Plain command with a single notice. It belongs to the general commands region but has no
        /// tie to the setup commands above.
        /// </summary>
        public CustomizableCommand OpenTemplateProjectSettings
        {
            get
            {
                // The getter returns the stored reference as it is; callers share the same command
                // instance the setter received.
                return this._openTemplateProjectSettings;
            }

            set
            {
                // Clearing the command works: Equals(command, null) is false, so assigning null
                // stores null and raises the notice, and a binding then sees no command.
                if (object.Equals(this._openTemplateProjectSettings, value)) return;
                this._openTemplateProjectSettings = value;
                this.OnPropertyChanged("OpenTemplateProjectSettings");
            }
        }

        /// <summary>
        /// Plain command property. Its value is independent of OpenTemplateProjectSettings even
        /// though both sit in the same region.
        /// </summary>
        public CustomizableCommand CreateNetworkFile
        {
            get
            {
                return this._createNetworkFile;
            }

            set
            {
                if (object.Equals(this._createNetworkFile, value)) return;
                this._createNetworkFile = value;
                // Because the name is a string literal, renaming the property does not update this
                // argument; both have to change together.
                this.OnPropertyChanged("CreateNetworkFile");
            }
        }

        #endregion

        #region FunctionalEntities

        /// <summary>
        /// First of the plain function-entity commands, each with its own field and a single notice
        /// under its own name.
        /// </summary>
        public CustomizableCommand LightOnOffFx
        {
            get
            {
                return this._lightOnOffFx;
            }

            set
            {
                // Going from null to a command also passes this check, since Equals(null, command)
                // is false, so the first assignment always raises a notice.
                if (object.Equals(this._lightOnOffFx, value)) return;
                this._lightOnOffFx = value;
                this.OnPropertyChanged("LightOnOffFx");
            }
        }

        /// <summary>
        /// Plain command; unlike LightDimmableCompatibilityFx below, it raises no visibility notice
        /// when it changes.
        /// </summary>
        public CustomizableCommand LightDimmableFx
        {
            get
            {
                return this._lightDimmableFx;
            }

            set
            {
                // Replacing this command does not touch LightDimmableCompatibilityFx or its
                // visibility flag; the two are set and notified separately.
                if (object.Equals(this._lightDimmableFx, value)) return;
                this._lightDimmableFx = value;
                this.OnPropertyChanged("LightDimmableFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand LightConstFx
        {
            get
            {
                return this._lightConstFx;
            }

            set
            {
                if (object.Equals(this._lightConstFx, value)) return;
                this._lightConstFx = value;
                this.OnPropertyChanged("LightConstFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter; no visibility name is raised for
        /// it.
        /// </summary>
        public CustomizableCommand LightDaliFx
        {
            get
            {
                return this._lightDaliFx;
            }

            set
            {
                if (object.Equals(this._lightDaliFx, value)) return;
                this._lightDaliFx = value;
                this.OnPropertyChanged("LightDaliFx");
            }
        }

        /// <summary>
        /// Compatibility command. Unlike plain commands, its setter also raises the notice for a
        /// matching visibility flag.
        /// </summary>
        public CustomizableCommand LightDimmableCompatibilityFx
        {
            get
            {
                // The getter has no visibility logic of its own; only the setter links this
                // command to the visibility name.
                return this._lightDimmableCompatibilityFx;
            }

            set
            {
                // object.Equals returns true when both sides are null, so clearing an already
                // cleared command raises neither notice. It also treats two different instances as
                // equal when CustomizableCommand overrides Equals, so such a replacement is
                // skipped as well.
                if (object.Equals(this._lightDimmableCompatibilityFx, value)) return;
                // If the early return above is taken, neither notice is raised, so the visibility
                // flag only refreshes on a real change of command.
                this._lightDimmableCompatibilityFx = value;
                // The field is assigned before either notice is raised, so a visibility getter
                // that reads this command during the notice already sees the new value. The
                // visibility notice comes first, so the flag is refreshed before bindings on the
                // command itself update.
                this.OnPropertyChanged("BindingVisibilityLightDimmableCompatibilityFx");
                this.OnPropertyChanged("LightDimmableCompatibilityFx");
            }
        }

        /// <summary>
        /// Plain command; assigning it notifies only TempSysCoolFx.
        /// </summary>
        public CustomizableCommand TempSysCoolFx
        {
            get
            {
                return this._tempSysCoolFx;
            }

            set
            {
                // Worked case: the field holds A and B is assigned; Equals(A, B) is false unless
                // the type says otherwise, so B is stored and one notice follows.
                if (object.Equals(this._tempSysCoolFx, value)) return;
                this._tempSysCoolFx = value;
                this.OnPropertyChanged("TempSysCoolFx");
            }
        }

        /// <summary>
        /// Plain command with the standard setter, independent of TempSysCoolFx.
        /// </summary>
        public CustomizableCommand TempSysHeatFx
        {
            get
            {
                return this._tempSysHeatFx;
            }

            set
            {
                if (object.Equals(this._tempSysHeatFx, value)) return;
                this._tempSysHeatFx = value;
                this.OnPropertyChanged("TempSysHeatFx");
            }
        }

        /// <summary>
        /// Plain command; it has no visibility companion, in contrast to
        /// TemperatureRegulationCompatibilityFx below.
        /// </summary>
        public CustomizableCommand TemperatureZoneFx
        {
            get
            {
                return this._temperatureZoneFx;
            }

            set
            {
                // The equality check comes before the assignment, so an unchanged value leaves
                // both the field and listeners untouched.
                if (object.Equals(this._temperatureZoneFx, value)) return;
                this._temperatureZoneFx = value;
                this.OnPropertyChanged("TemperatureZoneFx");
            }
        }

        /// <summary>
        /// Compatibility command. Its setter raises a visibility notice as well as its own.
        /// </summary>
        public CustomizableCommand TemperatureRegulationCompatibilityFx
        {
            get
            {
                // The value returned here is also what the visibility notice's listeners see,
                // because the setter stores it before raising either name.
                return this._temperatureRegulationCompatibilityFx;
            }

            set
            {
                // Worked case: going from A to null stores null, then raises the visibility name
                // and the command name, in that order.
                if (object.Equals(this._temperatureRegulationCompatibilityFx, value)) return;
                this._temperatureRegulationCompatibilityFx = value;
                // The field is updated first, so a visibility getter reading this command sees the
                // new value. The visibility notice has to be raised along with the command's own,
                // because a binding on the visibility flag gets no other signal that the command
                // it depends on was replaced.
                this.OnPropertyChanged("BindingVisibilityTemperatureRegulationCompatibilityFx");
                this.OnPropertyChanged("TemperatureRegulationCompatibilityFx");
            }
        }

        /// <summary>
        /// Compatibility command. Its setter raises a visibility notice as well as its own.
        /// </summary>
        public CustomizableCommand DigitalThermostatCompatibilityFx
        {
            get
            {
                // The getter simply reads the field; nothing here recalculates the visibility
                // flag.
                return this._digitalThermostatCompatibilityFx;
            }

            set
            {
                // Clearing an already null command stops here, so no notice of either kind is
                // sent.
                if (object.Equals(this._digitalThermostatCompatibilityFx, value)) return;
                this._digitalThermostatCompatibilityFx = value;
                // This uses the same two-notice pattern as the other compatibility commands. If
                // the visibility notice is dropped, a control bound to the flag keeps its old
                // visibility after the command is swapped or cleared.
                this.OnPropertyChanged("BindingVisibilityDigitalThermostatCompatibilityFx");
                this.OnPropertyChanged("DigitalThermostatCompatibilityFx");
            }
        }

        /// <summary>
        /// Plain command property; setting it has no effect on the function-entity commands around
        /// it.
        /// </summary>
        public CustomizableCommand RestoreAll
        {
            get
            {
                return this._restoreAll;
            }

            set
            {
                // Only a change of value gets past this line, so rebinding the same command is
                // free of notices.
                if (object.Equals(this._restoreAll, value)) return;
                this._restoreAll = value;
                this.OnPropertyChanged("RestoreAll");
            }
        }

        /// <summary>
        /// Plain command, one of three independent intruder commands, each with its own field and
        /// notice.
        /// </summary>
        public CustomizableCommand IntruderMainFx
        {
            get
            {
                return this._intruderMainFx;
            }

            set
            {
                if (object.Equals(this._intruderMainFx, value)) return;
                this._intruderMainFx = value;
                this.OnPropertyChanged("IntruderMainFx");
            }
        }

        /// <summary>
        /// Plain command; changing it does not notify IntruderMainFx or IntruderSirenFx.
        /// </summary>
        public CustomizableCommand IntruderSecondaryFx
        {
            get
            {
                return this._intruderSecondaryFx;
            }

            set
            {
                if (object.Equals(this._intruderSecondaryFx, value)) return;
                this._intruderSecondaryFx = value;
                this.OnPropertyChanged("IntruderSecondaryFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand IntruderSirenFx
        {
            get
            {
                return this._intruderSirenFx;
            }

            set
            {
                if (object.Equals(this._intruderSirenFx, value)) return;
                this._intruderSirenFx = value;
                this.OnPropertyChanged("IntruderSirenFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand CarHeatingFx
        {
            get
            {
                return this._carHeatingFx;
            }

            set
            {
                if (object.Equals(this._carHeatingFx, value)) return;
                this._carHeatingFx = value;
                this.OnPropertyChanged("CarHeatingFx");
            }
        }

        /// <summary>
        /// Plain command; unlike RollerblindCompatibilityFx further down, it raises no visibility
        /// notice.
        /// </summary>
        public CustomizableCommand RollerblindFx
        {
            get
            {
                return this._rollerblindFx;
            }

            set
            {
                if (object.Equals(this._rollerblindFx, value)) return;
                this._rollerblindFx = value;
                this.OnPropertyChanged("RollerblindFx");
            }
        }

        /// <summary>
        /// Plain command, kept separate from RollerblindFx; each has its own field and notice name.
        /// </summary>
        public CustomizableCommand RollerblindNoTiltFx
        {
            get
            {
                return this._rollerblindNoTiltFx;
            }

            set
            {
                if (object.Equals(this._rollerblindNoTiltFx, value)) return;
                this._rollerblindNoTiltFx = value;
                this.OnPropertyChanged("RollerblindNoTiltFx");
            }
        }

        /// <summary>
        /// Plain command; WindowCompatibilityFx is the variant that also refreshes a visibility
        /// flag.
        /// </summary>
        public CustomizableCommand WindowControlFx
        {
            get
            {
                return this._windowControlFx;
            }

            set
            {
                if (object.Equals(this._windowControlFx, value)) return;
                this._windowControlFx = value;
                this.OnPropertyChanged("WindowControlFx");
            }
        }

        /// <summary>
        /// Compatibility command. Its setter raises a visibility notice as well as its own.
        /// </summary>
        public CustomizableCommand RollerblindCompatibilityFx
        {
            get
            {
                // Returns the same field that the setter stores before raising both notices.
                return this._rollerblindCompatibilityFx;
            }

            set
            {
                // Worked case: assigning A over A returns here, so neither
                // BindingVisibilityRollerblindCompatibilityFx nor RollerblindCompatibilityFx is
                // raised.
                if (object.Equals(this._rollerblindCompatibilityFx, value)) return;
                this._rollerblindCompatibilityFx = value;
                // The visibility notice is raised before the command notice, and the field is
                // already assigned, so both bindings see the same new command.
                this.OnPropertyChanged("BindingVisibilityRollerblindCompatibilityFx");
                this.OnPropertyChanged("RollerblindCompatibilityFx");
            }
        }

        /// <summary>
        /// Compatibility command. Its setter raises a visibility notice as well as its own.
        /// </summary>
        public CustomizableCommand WindowCompatibilityFx
        {
            get
            {
                // Plain read of the field; the visibility flag depends on this value only through
                // the setter's extra notice.
                return this._windowCompatibilityFx;
            }

            set
            {
                // Swapping one command for another passes this check and raises both names;
                // swapping in the same instance raises neither.
                if (object.Equals(this._windowCompatibilityFx, value)) return;
                this._windowCompatibilityFx = value;
                // The visibility flag is refreshed together with the command. Any setter that
                // changes the field must raise both names, or the flag and the command get out of
                // step.
                this.OnPropertyChanged("BindingVisibilityWindowCompatibilityFx");
                this.OnPropertyChanged("WindowCompatibilityFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand SequenceFx
        {
            get
            {
                return this._sequenceFx;
            }

            set
            {
                if (object.Equals(this._sequenceFx, value)) return;
                this._sequenceFx = value;
                this.OnPropertyChanged("SequenceFx");
            }
        }

        /// <summary>
        /// Plain command, independent of SequenceFx despite the similar name.
        /// </summary>
        public CustomizableCommand DimmerSequenceFx
        {
            get
            {
                return this._dimmerSequenceFx;
            }

            set
            {
                if (object.Equals(this._dimmerSequenceFx, value)) return;
                this._dimmerSequenceFx = value;
                this.OnPropertyChanged("DimmerSequenceFx");
            }
        }

        /// <summary>
        /// Plain command property.
        /// </summary>
        public CustomizableCommand SmokeAlarmFx
        {
            get
            {
                return this._smokeAlarmFx;
            }

            set
            {
                if (object.Equals(this._smokeAlarmFx, value)) return;
                this._smokeAlarmFx = value;
                this.OnPropertyChanged("SmokeAlarmFx");
            }
        }

        /// <summary>
        /// Plain command property; it shares nothing with SmokeAlarmFx.
        /// </summary>
        public CustomizableCommand WaterAlarmFx
        {
            get
            {
                return this._waterAlarmFx;
            }

            set
            {
                if (object.Equals(this._waterAlarmFx, value)) return;
                this._waterAlarmFx = value;
                this.OnPropertyChanged("WaterAlarmFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand MultigateFx
        {
            get
            {
                return this._multigateFx;
            }

            set
            {
                if (object.Equals(this._multigateFx, value)) return;
                this._multigateFx = value;
                this.OnPropertyChanged("MultigateFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand AnalogComparatorFx
        {
            get
            {
                return this._analogComparatorFx;
            }

            set
            {
                if (object.Equals(this._analogComparatorFx, value)) return;
                this._analogComparatorFx = value;
                this.OnPropertyChanged("AnalogComparatorFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand SimulatedHabitationFx
        {
            get
            {
                return this._simulatedHabitationFx;
            }

            set
            {
                if (object.Equals(this._simulatedHabitationFx, value)) return;
                this._simulatedHabitationFx = value;
                this.OnPropertyChanged("SimulatedHabitationFx");
            }
        }

        /// <summary>
        /// First of three timer commands; each keeps its own field, so changing one leaves the
        /// other two and their bindings alone.
        /// </summary>
        public CustomizableCommand TimerDelayFx
        {
            get
            {
                return this._timerDelayFx;
            }

            set
            {
                if (object.Equals(this._timerDelayFx, value)) return;
                this._timerDelayFx = value;
                this.OnPropertyChanged("TimerDelayFx");
            }
        }

        public CustomizableCommand TimerRecyclingFx
        {
            get
            {
                return this._timerRecyclingFx;
            }

            set
            {
                if (object.Equals(this._timerRecyclingFx, value)) return;
                this._timerRecyclingFx = value;
                this.OnPropertyChanged("TimerRecyclingFx");
            }
        }

        /// <summary>
        /// Plain command; its notice name must stay TimerIntervalFx for bindings to refresh.
        /// </summary>
        public CustomizableCommand TimerIntervalFx
        {
            get
            {
                return this._timerIntervalFx;
            }

            set
            {
                if (object.Equals(this._timerIntervalFx, value)) return;
                this._timerIntervalFx = value;
                this.OnPropertyChanged("TimerIntervalFx");
            }
        }

        /// <summary>
        /// EnableLiveSignals and DisableLiveSignals are two separate commands; setting one neither
        /// clears nor notifies the other.
        /// </summary>
        public CustomizableCommand EnableLiveSignals
        {
            get
            {
                return this._enableLiveSignals;
            }

            set
            {
                if (object.Equals(this._enableLiveSignals, value)) return;
                this._enableLiveSignals = value;
                this.OnPropertyChanged("EnableLiveSignals");
            }
        }

        /// <summary>
        /// Plain command with the standard setter; it does not touch EnableLiveSignals.
        /// </summary>
        public CustomizableCommand DisableLiveSignals
        {
            get
            {
                return this._disableLiveSignals;
            }

            set
            {
                if (object.Equals(this._disableLiveSignals, value)) return;
                this._disableLiveSignals = value;
                this.OnPropertyChanged("DisableLiveSignals");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand CarparkDiagnosticManager
        {
            get
            {
                return this._carparkDiagnosticManager;
            }

            set
            {
                if (object.Equals(this._carparkDiagnosticManager, value)) return;
                this._carparkDiagnosticManager = value;
                this.OnPropertyChanged("CarparkDiagnosticManager");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand SetControllerDateAndTime
        {
            get
            {
                return this._setControllerDateAndTime;
            }

            set
            {
                if (object.Equals(this._setControllerDateAndTime, value)) return;
                this._setControllerDateAndTime = value;
                this.OnPropertyChanged("SetControllerDateAndTime");
            }
        }

        /// <summary>
        /// DisableWebServer and EnableWebServer are held separately, so both can be assigned or
        /// both null at the same time.
        /// </summary>
        public CustomizableCommand DisableWebServer
        {
            get
            {
                return this._disableWebServer;
            }

            set
            {
                if (object.Equals(this._disableWebServer, value)) return;
                this._disableWebServer = value;
                this.OnPropertyChanged("DisableWebServer");
            }
        }

        /// <summary>
        /// Plain command; its setter raises only EnableWebServer.
        /// </summary>
        public CustomizableCommand EnableWebServer
        {
            get
            {
                return this._enableWebServer;
            }

            set
            {
                if (object.Equals(this._enableWebServer, value)) return;
                this._enableWebServer = value;
                this.OnPropertyChanged("EnableWebServer");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand SchedulerFx
        {
            get
            {
                return this._schedulerFx;
            }

            set
            {
                if (object.Equals(this._schedulerFx, value)) return;
                this._schedulerFx = value;
                this.OnPropertyChanged("SchedulerFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand GroupLightFx
        {
            get
            {
                return this._groupLightFx;
            }

            set
            {
                if (object.Equals(this._groupLightFx, value)) return;
                this._groupLightFx = value;
                this.OnPropertyChanged("GroupLightFx");
            }
        }

        /// <summary>
        /// Last entry of the function-entity region; it uses the same early-return setter as the
        /// rest.
        /// </summary>
        public CustomizableCommand CounterFx
        {
            get
            {
                return this._counterFx;
            }

            set
            {
                if (object.Equals(this._counterFx, value)) return;
                this._counterFx = value;
                this.OnPropertyChanged("CounterFx");
            }
        }
        #endregion

        #region OtherCommands

        /// <summary>
        /// Plain command using the block-form setter described inside.
        /// </summary>
        public CustomizableCommand About
        {
            get
            {
                return this._about;
            }

            set
            {
                // This uses the block form of the same early return. Behaviour matches the
                // one-line setters, so no notice is raised for an equal value.
                if (object.Equals(this._about, value))
                {
                    return;
                }

                this._about = value;
                // The notice follows the assignment, so a listener reading About during the notice
                // sees the new command.
                this.OnPropertyChanged("About");
            }
        }

        /// <summary>
        /// Plain command with a block-form setter and a single notice.
        /// </summary>
        public CustomizableCommand UpdateUwpTool
        {
            get
            {
                return this._updateUwpTool;
            }

            set
            {
                if (object.Equals(this._updateUwpTool, value))
                {
                    return;
                }

                this._updateUwpTool = value;
                this.OnPropertyChanged("UpdateUwpTool");
            }
        }

        /// <summary>
        /// Plain command; block-form setter with one notice.
        /// </summary>
        public CustomizableCommand DebugWindow
        {
            get
            {
                return this._debugWindow;
            }

            set
            {
                if (object.Equals(this._debugWindow, value))
                {
                    return;
                }

                this._debugWindow = value;
                this.OnPropertyChanged("DebugWindow");
            }
        }

        /// <summary>
        /// Plain command; block-form setter with one notice.
        /// </summary>
        public CustomizableCommand DpoFx
        {
            get
            {
                return this._dpoFx;
            }

            set
            {
                if (object.Equals(this._dpoFx, value))
                {
                    return;
                }

                this._dpoFx = value;
                this.OnPropertyChanged("DpoFx");
            }
        }

        /// <summary>
        /// Plain command; block-form setter with one notice.
        /// </summary>
        public CustomizableCommand MzcFx
        {
            get
            {
                return this._mzcFx;
            }

            set
            {
                if (object.Equals(this._mzcFx, value))
                {
                    return;
                }

                this._mzcFx = value;
                this.OnPropertyChanged("MzcFx");
            }
        }

        /// <summary>
        /// Plain command; block-form setter with one notice.
        /// </summary>
        public CustomizableCommand IndicatorFx
        {
            get
            {
                return this._indicatorFx;
            }

            set
            {
                if (object.Equals(this._indicatorFx, value))
                {
                    return;
                }

                this._indicatorFx = value;
                this.OnPropertyChanged("IndicatorFx");
            }
        }

        /// <summary>
        /// Plain command; block-form setter with one notice.
        /// </summary>
        public CustomizableCommand FastDisplayFx
        {
            get
            {
                return this._fastDisplayFx;
            }

            set
            {
                if (object.Equals(this._fastDisplayFx, value))
                {
                    return;
                }

                this._fastDisplayFx = value;
                this.OnPropertyChanged("FastDisplayFx");
            }
        }

        /// <summary>
        /// Plain command; block-form setter with one notice.
        /// </summary>
        public CustomizableCommand SmsFunctionFx
        {
            get
            {
                return this._smsFunctionFx;
            }

            set
            {
                if (object.Equals(this._smsFunctionFx, value))
                {
                    return;
                }

                this._smsFunctionFx = value;
                this.OnPropertyChanged("SmsFunctionFx");
            }
        }

        /// <summary>
        /// Plain command; the block-form setter behaves the same as the others even without the
        /// blank line before the assignment.
        /// </summary>
        public CustomizableCommand MailFunctionFx
        {
            get
            {
                return this._mailFunctionFx;
            }

            set
            {
                if (object.Equals(this._mailFunctionFx, value))
                {
                    return;
                }
                this._mailFunctionFx = value;
                this.OnPropertyChanged("MailFunctionFx");
            }
        }

        /// <summary>
        /// Plain help command; replacing it does not refresh the compatibility help flag.
        /// </summary>
        public CustomizableCommand Help
        {
            get
            {
                return this._help;
            }

            set
            {
                if (object.Equals(this._help, value))
                {
                    return;
                }

                this._help = value;
                this.OnPropertyChanged("Help");
            }
        }

        /// <summary>
        /// Compatibility command. Its setter raises a visibility notice as well as its own, unlike
        /// the other help commands.
        /// </summary>
        public CustomizableCommand HelpCompatibility
        {
            get
            {
                // Returns the field that the setter stores before raising the visibility and
                // command names.
                return this._helpCompatibility;
            }

            set
            {
                // Worked case: going from null to command A passes this check, stores A, then
                // raises BindingVisibilityHelpCompatibility followed by HelpCompatibility.
                if (object.Equals(this._helpCompatibility, value))
                {
                    return;
                }

                this._helpCompatibility = value;
                // The help compatibility command follows the same rule: raise the visibility
                // notice as well as its own, with the field already updated.
                this.OnPropertyChanged("BindingVisibilityHelpCompatibility");
                this.OnPropertyChanged("HelpCompatibility");
            }
        }

        /// <summary>
        /// Plain help command with a single notice and no visibility companion.
        /// </summary>
        public CustomizableCommand HelpCarPark
        {
            get
            {
                return this._helpCarPark;
            }

            set
            {
                if (object.Equals(this._helpCarPark, value))
                {
                    return;
                }

                this._helpCarPark = value;
                this.OnPropertyChanged("HelpCarPark");
            }
        }

        /// <summary>
        /// Plain command; the long name is repeated exactly as the notice string, so the two must
        /// match character for character.
        /// </summary>
        public CustomizableCommand LockUnlockControllerFromPasswordToController
        {
            get
            {
                return this._lockUnlockControllerFromPasswordToController;
            }

            set
            {
                if (object.Equals(this._lockUnlockControllerFromPasswordToController, value))
                {
                    return;
                }

                this._lockUnlockControllerFromPasswordToController = value;
                this.OnPropertyChanged("LockUnlockControllerFromPasswordToController");
            }
        }
        #endregion

        #region Configurations

        /// <summary>
        /// First of ten numbered configuration commands. Each has its own field, so setting one
        /// never notifies the other nine.
        /// </summary>
        public CustomizableCommand SwitchToConfiguration1
        {
            get
            {
                return this._switchToConfiguration1;
            }

            set
            {
                // Worked case: assigning A to slot 1 while slot 2 already holds A still passes
                // here, because each setter compares only against its own field.
                if (object.Equals(this._switchToConfiguration1, value)) return;
                this._switchToConfiguration1 = value;
                this.OnPropertyChanged("SwitchToConfiguration1");
            }
        }

        /// <summary>
        /// Plain command for the second numbered slot, with the same setter shape.
        /// </summary>
        public CustomizableCommand SwitchToConfiguration2
        {
            get
            {
                return this._switchToConfiguration2;
            }

            set
            {
                if (object.Equals(this._switchToConfiguration2, value)) return;
                this._switchToConfiguration2 = value;
                this.OnPropertyChanged("SwitchToConfiguration2");
            }
        }

        /// <summary>
        /// Plain command for the third numbered slot.
        /// </summary>
        public CustomizableCommand SwitchToConfiguration3
        {
            get
            {
                return this._switchToConfiguration3;
            }

            set
            {
                if (object.Equals(this._switchToConfiguration3, value)) return;
                this._switchToConfiguration3 = value;
                this.OnPropertyChanged("SwitchToConfiguration3");
            }
        }

        /// <summary>
        /// Plain command for the fourth numbered slot.
        /// </summary>
        public CustomizableCommand SwitchToConfiguration4
        {
            get
            {
                return this._switchToConfiguration4;
            }

            set
            {
                if (object.Equals(this._switchToConfiguration4, value)) return;
                this._switchToConfiguration4 = value;
                this.OnPropertyChanged("SwitchToConfiguration4");
            }
        }

        /// <summary>
        /// Plain command for the fifth numbered slot.
        /// </summary>
        public CustomizableCommand SwitchToConfiguration5
        {
            get
            {
                return this._switchToConfiguration5;
            }

            set
            {
                if (object.Equals(this._switchToConfiguration5, value)) return;
                this._switchToConfiguration5 = value;
                this.OnPropertyChanged("SwitchToConfiguration5");
            }
        }

        /// <summary>
        /// Plain command for the sixth numbered slot.
        /// </summary>
        public CustomizableCommand SwitchToConfiguration6
        {
            get
            {
                return this._switchToConfiguration6;
            }

            set
            {
                if (object.Equals(this._switchToConfiguration6, value)) return;
                this._switchToConfiguration6 = value;
                this.OnPropertyChanged("SwitchToConfiguration6");
            }
        }

        /// <summary>
        /// Plain command for the seventh numbered slot.
        /// </summary>
        public CustomizableCommand SwitchToConfiguration7
        {
            get
            {
                return this._switchToConfiguration7;
            }

            set
            {
                if (object.Equals(this._switchToConfiguration7, value)) return;
                this._switchToConfiguration7 = value;
                this.OnPropertyChanged("SwitchToConfiguration7");
            }
        }

        /// <summary>
        /// Plain command for the eighth numbered slot.
        /// </summary>
        public CustomizableCommand SwitchToConfiguration8
        {
            get
            {
                return this._switchToConfiguration8;
            }

            set
            {
                if (object.Equals(this._switchToConfiguration8, value)) return;
                this._switchToConfiguration8 = value;
                this.OnPropertyChanged("SwitchToConfiguration8");
            }
        }

        /// <summary>
        /// Plain command for the ninth numbered slot.
        /// </summary>
        public CustomizableCommand SwitchToConfiguration9
        {
            get
            {
                return this._switchToConfiguration9;
            }

            set
            {
                if (object.Equals(this._switchToConfiguration9, value)) return;
                this._switchToConfiguration9 = value;
                this.OnPropertyChanged("SwitchToConfiguration9");
            }
        }

        /// <summary>
        /// Tenth and last numbered slot; the digit in the notice name must match the property's, or
        /// slot 10's binding would miss its update.
        /// </summary>
        public CustomizableCommand SwitchToConfiguration10
        {
            get
            {
                return this._switchToConfiguration10;
            }

            set
            {
                if (object.Equals(this._switchToConfiguration10, value)) return;
                this._switchToConfiguration10 = value;
                this.OnPropertyChanged("SwitchToConfiguration10");
            }
        }

        #endregion

        #region NewConfigurations

        /// <summary>
        /// Plain command; it is independent of the ten numbered slots above and raises only its own
        /// name.
        /// </summary>
        public CustomizableCommand AddNewConfiguration
        {
            get
            {
                return this._addNewConfiguration;
            }

            set
            {
                if (object.Equals(this._addNewConfiguration, value)) return;
                this._addNewConfiguration = value;
                this.OnPropertyChanged("AddNewConfiguration");
            }
        }
        #endregion

        #region ManageConfigurations

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand ManageConfigurations
        {
            get
            {
                return this._manageConfigurations;
            }

            set
            {
                if (object.Equals(this._manageConfigurations, value)) return;
                this._manageConfigurations = value;
                this.OnPropertyChanged("ManageConfigurations");
            }
        }
        #endregion

        #region SendConfigurationToCpy & Realtime monitoring

        /// <summary>
        /// Plain command; block-form setter with one notice.
        /// </summary>
        public CustomizableCommand SendConfigurationToCpy
        {
            get
            {
                return this._sendConfigurationToCpy;
            }

            set
            {
                if (object.Equals(this._sendConfigurationToCpy, value))
                {
                    return;
                }

                this._sendConfigurationToCpy = value;
                this.OnPropertyChanged("SendConfigurationToCpy");
            }
        }

        #endregion

        #region DiagnosticWindow

        /// <summary>
        /// Plain command; block-form setter with one notice.
        /// </summary>
        public CustomizableCommand Diagnostic
        {
            get
            {
                return this._diagnostic;
            }

            set
            {
                if (object.Equals(this._diagnostic, value))
                {
                    return;
                }

                this._diagnostic = value;
                this.OnPropertyChanged("Diagnostic");
            }
        }

        #endregion

        #region Template Manager
        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand TemplateManager
        {
            get
            {
                return this._templateManager;
            }

            set
            {
                if (object.Equals(this._templateManager, value)) return;
                this._templateManager = value;
                this.OnPropertyChanged("TemplateManager");
            }
        }
        #endregion

        #region ExcelCommands

        /// <summary>
        /// Plain command, first of the commands in the Excel region; each has its own field and
        /// notice.
        /// </summary>
        public CustomizableCommand AstronomicalClockFx
        {
            get
            {
                return this._astronomicalClockFx;
            }

            set
            {
                if (object.Equals(this._astronomicalClockFx, value)) return;
                this._astronomicalClockFx = value;
                this.OnPropertyChanged("AstronomicalClockFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand SwitchFx
        {
            get
            {
                return this._switchFx;
            }

            set
            {
                if (object.Equals(this._switchFx, value)) return;
                this._switchFx = value;
                this.OnPropertyChanged("SwitchFx");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand ProgramFx
        {
            get
            {
                return this._programFx;
            }

            set
            {
                if (object.Equals(this._programFx, value)) return;
                this._programFx = value;
                this.OnPropertyChanged("ProgramFx");
            }
        }

        /// <summary>
        /// Plain command; it is independent of ImportExcelFile, which is set and notified
        /// separately.
        /// </summary>
        public CustomizableCommand GetExcelTemplateFile
        {
            get
            {
                return this._getExcelTemplateFile;
            }

            set
            {
                if (object.Equals(this._getExcelTemplateFile, value)) return;
                this._getExcelTemplateFile = value;
                this.OnPropertyChanged("GetExcelTemplateFile");
            }
        }

        /// <summary>
        /// Plain command with the standard single-notice setter.
        /// </summary>
        public CustomizableCommand ImportExcelFile
        {
            get
            {
                return this._importExcelFile;
            }

            set
            {
                if (object.Equals(this._importExcelFile, value)) return;
                this._importExcelFile = value;
                this.OnPropertyChanged("ImportExcelFile");
            }
        }

        /// <summary>
        /// Plain command; the notice string keeps the property's exact casing,
        /// ImportModuleLoRaFile.
        /// </summary>
        public CustomizableCommand ImportModuleLoRaFile
        {
            get
            {
                return this._importModuleLoRaFile;
            }

            set
            {
                if (object.Equals(this._importModuleLoRaFile, value)) return;
                this._importModuleLoRaFile = value;
                this.OnPropertyChanged("ImportModuleLoRaFile");
            }
        }

        #endregion

        #region BIM

        /// <summary>
        /// Last command in the class: plain setter with one notice, in a region of its own.
        /// </summary>
        public CustomizableCommand DisasterRecoverySetup
        {
            get
            {
                return this._disasterRecoverySetup;
            }

            set
            {
                if (object.Equals(this._disasterRecoverySetup, value)) return;
                this._disasterRecoverySetup = value;
                this.OnPropertyChanged("DisasterRecoverySetup");
            }
        }

        #endregion

        #endregion
    }
}
