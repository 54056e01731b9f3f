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

        public CustomizableCommand OpenSubProjectSetup
        {
            get
            {
                return this.dq;
            }

            set
            {
                // Every setter in this class has the same shape. It returns early when the value
                // is unchanged, stores the new command, then raises a change notice under the
                // exact property name. The string must match the property name, because a
                // misspelled name compiles without error but leaves the binding showing the old
                // command.
                if (object.Equals(this.dq, value)) return;
                this.dq = value;
                this.OnPropertyChanged("OpenSubProjectSetup");
            }
        }

        public CustomizableCommand OpenMasterProjectSettings
        {
            get
            {
                return this.dr;
            }

            set
            {
                if (object.Equals(this.dr, value)) return;
                this.dr = value;
                this.OnPropertyChanged("OpenMasterProjectSettings");
            }
        }

        #endregion

        #region GeneralCommands

        public CustomizableCommand OpenTemplateProjectSettings
        {
            get
            {
                return this.ds;
            }

            set
            {
                if (object.Equals(this.ds, value)) return;
                this.ds = value;
                this.OnPropertyChanged("OpenTemplateProjectSettings");
            }
        }

        public CustomizableCommand CreateNetworkFile
        {
            get
            {
                return this.dt;
            }

            set
            {
                if (object.Equals(this.dt, value)) return;
                this.dt = value;
                this.OnPropertyChanged("CreateNetworkFile");
            }
        }

        #endregion

        #region FunctionalEntities

        public CustomizableCommand LightOnOffFx
        {
            get
            {
                return this.du;
            }

            set
            {
                if (object.Equals(this.du, value)) return;
                this.du = value;
                this.OnPropertyChanged("LightOnOffFx");
            }
        }

        public CustomizableCommand LightDimmableFx
        {
            get
            {
                return this.dv;
            }

            set
            {
                if (object.Equals(this.dv, value)) return;
                this.dv = value;
                this.OnPropertyChanged("LightDimmableFx");
            }
        }

        public CustomizableCommand LightConstFx
        {
            get
            {
                return this.dw;
            }

            set
            {
                if (object.Equals(this.dw, value)) return;
                this.dw = value;
                this.OnPropertyChanged("LightConstFx");
            }
        }

        public CustomizableCommand LightDaliFx
        {
            get
            {
                return this.dx;
            }

            set
            {
                if (object.Equals(this.dx, value)) return;
                this.dx = value;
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
                return this.dy;
            }

            set
            {
                // object.Equals returns true when both sides are null, so clearing an already
                // cleared command raises neither notice. It also treats two different instances as
                // equal when CustomizableCommand overrides Equals, so such a replacement is
                // skipped as well.
                if (object.Equals(this.dy, value)) return;
                this.dy = value;
                // The field is assigned before either notice is raised, so a visibility getter
                // that reads this command during the notice already sees the new value. The
                // visibility notice comes first, so the flag is refreshed before bindings on the
                // command itself update.
                this.OnPropertyChanged("BindingVisibilityLightDimmableCompatibilityFx");
                this.OnPropertyChanged("LightDimmableCompatibilityFx");
            }
        }

        public CustomizableCommand TempSysCoolFx
        {
            get
            {
                return this.dz;
            }

            set
            {
                if (object.Equals(this.dz, value)) return;
                this.dz = value;
                this.OnPropertyChanged("TempSysCoolFx");
            }
        }

        public CustomizableCommand TempSysHeatFx
        {
            get
            {
                return this.eb;
            }

            set
            {
                if (object.Equals(this.eb, value)) return;
                this.eb = value;
                this.OnPropertyChanged("TempSysHeatFx");
            }
        }

        public CustomizableCommand TemperatureZoneFx
        {
            get
            {
                return this.ec;
            }

            set
            {
                if (object.Equals(this.ec, value)) return;
                this.ec = value;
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
                return this.ed;
            }

            set
            {
                if (object.Equals(this.ed, value)) return;
                this.ed = value;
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
                return this.ee;
            }

            set
            {
                if (object.Equals(this.ee, value)) return;
                this.ee = value;
                // This uses the same two-notice pattern as the other compatibility commands. If
                // the visibility notice is dropped, a control bound to the flag keeps its old
                // visibility after the command is swapped or cleared.
                this.OnPropertyChanged("BindingVisibilityDigitalThermostatCompatibilityFx");
                this.OnPropertyChanged("DigitalThermostatCompatibilityFx");
            }
        }

        public CustomizableCommand RestoreAll
        {
            get
            {
                return this.ef;
            }

            set
            {
                if (object.Equals(this.ef, value)) return;
                this.ef = value;
                this.OnPropertyChanged("RestoreAll");
            }
        }

        public CustomizableCommand IntruderMainFx
        {
            get
            {
                return this.eg;
            }

            set
            {
                if (object.Equals(this.eg, value)) return;
                this.eg = value;
                this.OnPropertyChanged("IntruderMainFx");
            }
        }

        public CustomizableCommand IntruderSecondaryFx
        {
            get
            {
                return this.eh;
            }

            set
            {
                if (object.Equals(this.eh, value)) return;
                this.eh = value;
                this.OnPropertyChanged("IntruderSecondaryFx");
            }
        }

        public CustomizableCommand IntruderSirenFx
        {
            get
            {
                return this.ei;
            }

            set
            {
                if (object.Equals(this.ei, value)) return;
                this.ei = value;
                this.OnPropertyChanged("IntruderSirenFx");
            }
        }

        public CustomizableCommand CarHeatingFx
        {
            get
            {
                return this.ej;
            }

            set
            {
                if (object.Equals(this.ej, value)) return;
                this.ej = value;
                this.OnPropertyChanged("CarHeatingFx");
            }
        }

        public CustomizableCommand RollerblindFx
        {
            get
            {
                return this.ek;
            }

            set
            {
                if (object.Equals(this.ek, value)) return;
                this.ek = value;
                this.OnPropertyChanged("RollerblindFx");
            }
        }

        public CustomizableCommand RollerblindNoTiltFx
        {
            get
            {
                return this.el;
            }

            set
            {
                if (object.Equals(this.el, value)) return;
                this.el = value;
                this.OnPropertyChanged("RollerblindNoTiltFx");
            }
        }

        public CustomizableCommand WindowControlFx
        {
            get
            {
                return this.em;
            }

            set
            {
                if (object.Equals(this.em, value)) return;
                this.em = value;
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
                return this.en;
            }

            set
            {
                if (object.Equals(this.en, value)) return;
                this.en = value;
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
                return this.eo;
            }

            set
            {
                if (object.Equals(this.eo, value)) return;
                this.eo = value;
                // The visibility flag is refreshed together with the command. Any setter that
                // changes the field must raise both names, or the flag and the command get out of
                // step.
                this.OnPropertyChanged("BindingVisibilityWindowCompatibilityFx");
                this.OnPropertyChanged("WindowCompatibilityFx");
            }
        }

        public CustomizableCommand SequenceFx
        {
            get
            {
                return this.ep;
            }

            set
            {
                if (object.Equals(this.ep, value)) return;
                this.ep = value;
                this.OnPropertyChanged("SequenceFx");
            }
        }

        public CustomizableCommand DimmerSequenceFx
        {
            get
            {
                return this.eq;
            }

            set
            {
                if (object.Equals(this.eq, value)) return;
                this.eq = value;
                this.OnPropertyChanged("DimmerSequenceFx");
            }
        }

        public CustomizableCommand SmokeAlarmFx
        {
            get
            {
                return this.er;
            }

            set
            {
                if (object.Equals(this.er, value)) return;
                this.er = value;
                this.OnPropertyChanged("SmokeAlarmFx");
            }
        }

        public CustomizableCommand WaterAlarmFx
        {
            get
            {
                return this.es;
            }

            set
            {
                if (object.Equals(this.es, value)) return;
                this.es = value;
                this.OnPropertyChanged("WaterAlarmFx");
            }
        }

        public CustomizableCommand MultigateFx
        {
            get
            {
                return this.et;
            }

            set
            {
                if (object.Equals(this.et, value)) return;
                this.et = value;
                this.OnPropertyChanged("MultigateFx");
            }
        }

        public CustomizableCommand AnalogComparatorFx
        {
            get
            {
                return this.eu;
            }

            set
            {
                if (object.Equals(this.eu, value)) return;
                this.eu = value;
                this.OnPropertyChanged("AnalogComparatorFx");
            }
        }

        public CustomizableCommand SimulatedHabitationFx
        {
            get
            {
                return this.ev;
            }

            set
            {
                if (object.Equals(this.ev, value)) return;
                this.ev = value;
                this.OnPropertyChanged("SimulatedHabitationFx");
            }
        }

        public CustomizableCommand TimerDelayFx
        {
            get
            {
                return this.ew;
            }

            set
            {
                if (object.Equals(this.ew, value)) return;
                this.ew = value;
                this.OnPropertyChanged("TimerDelayFx");
            }
        }

        public CustomizableCommand TimerRecyclingFx
        {
            get
            {
                return this.ex;
            }

            set
            {
                if (object.Equals(this.ex, value)) return;
                this.ex = value;
                this.OnPropertyChanged("TimerRecyclingFx");
            }
        }

        public CustomizableCommand TimerIntervalFx
        {
            get
            {
                return this.ey;
            }

            set
            {
                if (object.Equals(this.ey, value)) return;
                this.ey = value;
                this.OnPropertyChanged("TimerIntervalFx");
            }
        }

        public CustomizableCommand EnableLiveSignals
        {
            get
            {
                return this.ez;
            }

            set
            {
                if (object.Equals(this.ez, value)) return;
                this.ez = value;
                this.OnPropertyChanged("EnableLiveSignals");
            }
        }

        public CustomizableCommand DisableLiveSignals
        {
            get
            {
                return this.fa;
            }

            set
            {
                if (object.Equals(this.fa, value)) return;
                this.fa = value;
                this.OnPropertyChanged("DisableLiveSignals");
            }
        }

        public CustomizableCommand CarparkDiagnosticManager
        {
            get
            {
                return this.fb;
            }

            set
            {
                if (object.Equals(this.fb, value)) return;
                this.fb = value;
                this.OnPropertyChanged("CarparkDiagnosticManager");
            }
        }

        public CustomizableCommand SetControllerDateAndTime
        {
            get
            {
                return this.fc;
            }

            set
            {
                if (object.Equals(this.fc, value)) return;
                this.fc = value;
                this.OnPropertyChanged("SetControllerDateAndTime");
            }
        }

        public CustomizableCommand DisableWebServer
        {
            get
            {
                return this.fd;
            }

            set
            {
                if (object.Equals(this.fd, value)) return;
                this.fd = value;
                this.OnPropertyChanged("DisableWebServer");
            }
        }

        public CustomizableCommand EnableWebServer
        {
            get
            {
                return this.fe;
            }

            set
            {
                if (object.Equals(this.fe, value)) return;
                this.fe = value;
                this.OnPropertyChanged("EnableWebServer");
            }
        }

        public CustomizableCommand SchedulerFx
        {
            get
            {
                return this.ff;
            }

            set
            {
                if (object.Equals(this.ff, value)) return;
                this.ff = value;
                this.OnPropertyChanged("SchedulerFx");
            }
        }

        public CustomizableCommand GroupLightFx
        {
            get
            {
                return this.fg;
            }

            set
            {
                if (object.Equals(this.fg, value)) return;
                this.fg = value;
                this.OnPropertyChanged("GroupLightFx");
            }
        }

        public CustomizableCommand CounterFx
        {
            get
            {
                return this.fh;
            }

            set
            {
                if (object.Equals(this.fh, value)) return;
                this.fh = value;
                this.OnPropertyChanged("CounterFx");
            }
        }
        #endregion

        #region OtherCommands

        public CustomizableCommand About
        {
            get
            {
                return this.fi;
            }

            set
            {
                // This uses the block form of the same early return. Behaviour matches the
                // one-line setters, so no notice is raised for an equal value.
                if (object.Equals(this.fi, value))
                {
                    return;
                }

                this.fi = value;
                this.OnPropertyChanged("About");
            }
        }

        public CustomizableCommand UpdateUwpTool
        {
            get
            {
                return this.fj;
            }

            set
            {
                if (object.Equals(this.fj, value))
                {
                    return;
                }

                this.fj = value;
                this.OnPropertyChanged("UpdateUwpTool");
            }
        }

        public CustomizableCommand DebugWindow
        {
            get
            {
                return this.fk;
            }

            set
            {
                if (object.Equals(this.fk, value))
                {
                    return;
                }

                this.fk = value;
                this.OnPropertyChanged("DebugWindow");
            }
        }

        public CustomizableCommand DpoFx
        {
            get
            {
                return this.fl;
            }

            set
            {
                if (object.Equals(this.fl, value))
                {
                    return;
                }

                this.fl = value;
                this.OnPropertyChanged("DpoFx");
            }
        }

        public CustomizableCommand MzcFx
        {
            get
            {
                return this.fm;
            }

            set
            {
                if (object.Equals(this.fm, value))
                {
                    return;
                }

                this.fm = value;
                this.OnPropertyChanged("MzcFx");
            }
        }

        public CustomizableCommand IndicatorFx
        {
            get
            {
                return this.fn;
            }

            set
            {
                if (object.Equals(this.fn, value))
                {
                    return;
                }

                this.fn = value;
                this.OnPropertyChanged("IndicatorFx");
            }
        }

        public CustomizableCommand FastDisplayFx
        {
            get
            {
                return this.fo;
            }

            set
            {
                if (object.Equals(this.fo, value))
                {
                    return;
                }

                this.fo = value;
                this.OnPropertyChanged("FastDisplayFx");
            }
        }

        public CustomizableCommand SmsFunctionFx
        {
            get
            {
                return this.fp;
            }

            set
            {
                if (object.Equals(this.fp, value))
                {
                    return;
                }

                this.fp = value;
                this.OnPropertyChanged("SmsFunctionFx");
            }
        }

        public CustomizableCommand MailFunctionFx
        {
            get
            {
                return this.fq;
            }

            set
            {
                if (object.Equals(this.fq, value))
                {
                    return;
                }
                this.fq = value;
                this.OnPropertyChanged("MailFunctionFx");
            }
        }

        public CustomizableCommand Help
        {
            get
            {
                return this.fr;
            }

            set
            {
                if (object.Equals(this.fr, value))
                {
                    return;
                }

                this.fr = value;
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
                return this.fs;
            }

            set
            {
                if (object.Equals(this.fs, value))
                {
                    return;
                }

                this.fs = value;
                // The help compatibility command follows the same rule: raise the visibility
                // notice as well as its own, with the field already updated.
                this.OnPropertyChanged("BindingVisibilityHelpCompatibility");
                this.OnPropertyChanged("HelpCompatibility");
            }
        }

        public CustomizableCommand HelpCarPark
        {
            get
            {
                return this.ft;
            }

            set
            {
                if (object.Equals(this.ft, value))
                {
                    return;
                }

                this.ft = value;
                this.OnPropertyChanged("HelpCarPark");
            }
        }

        public CustomizableCommand LockUnlockControllerFromPasswordToController
        {
            get
            {
                return this.fu;
            }

            set
            {
                if (object.Equals(this.fu, value))
                {
                    return;
                }

                this.fu = value;
                this.OnPropertyChanged("LockUnlockControllerFromPasswordToController");
            }
        }
        #endregion

        #region Configurations

        public CustomizableCommand SwitchToConfiguration1
        {
            get
            {
                return this.fv;
            }

            set
            {
                if (object.Equals(this.fv, value)) return;
                this.fv = value;
                this.OnPropertyChanged("SwitchToConfiguration1");
            }
        }

        public CustomizableCommand SwitchToConfiguration2
        {
            get
            {
                return this.fw;
            }

            set
            {
                if (object.Equals(this.fw, value)) return;
                this.fw = value;
                this.OnPropertyChanged("SwitchToConfiguration2");
            }
        }

        public CustomizableCommand SwitchToConfiguration3
        {
            get
            {
                return this.fx;
            }

            set
            {
                if (object.Equals(this.fx, value)) return;
                this.fx = value;
                this.OnPropertyChanged("SwitchToConfiguration3");
            }
        }

        public CustomizableCommand SwitchToConfiguration4
        {
            get
            {
                return this.fy;
            }

            set
            {
                if (object.Equals(this.fy, value)) return;
                this.fy = value;
                this.OnPropertyChanged("SwitchToConfiguration4");
            }
        }

        public CustomizableCommand SwitchToConfiguration5
        {
            get
            {
                return this.fz;
            }

            set
            {
                if (object.Equals(this.fz, value)) return;
                this.fz = value;
                this.OnPropertyChanged("SwitchToConfiguration5");
            }
        }

        public CustomizableCommand SwitchToConfiguration6
        {
            get
            {
                return this.ga;
            }

            set
            {
                if (object.Equals(this.ga, value)) return;
                this.ga = value;
                this.OnPropertyChanged("SwitchToConfiguration6");
            }
        }

        public CustomizableCommand SwitchToConfiguration7
        {
            get
            {
                return this.gb;
            }

            set
            {
                if (object.Equals(this.gb, value)) return;
                this.gb = value;
                this.OnPropertyChanged("SwitchToConfiguration7");
            }
        }

        public CustomizableCommand SwitchToConfiguration8
        {
            get
            {
                return this.gc;
            }

            set
            {
                if (object.Equals(this.gc, value)) return;
                this.gc = value;
                this.OnPropertyChanged("SwitchToConfiguration8");
            }
        }

        public CustomizableCommand SwitchToConfiguration9
        {
            get
            {
                return this.gd;
            }

            set
            {
                if (object.Equals(this.gd, value)) return;
                this.gd = value;
                this.OnPropertyChanged("SwitchToConfiguration9");
            }
        }

        public CustomizableCommand SwitchToConfiguration10
        {
            get
            {
                return this.ge;
            }

            set
            {
                if (object.Equals(this.ge, value)) return;
                this.ge = value;
                this.OnPropertyChanged("SwitchToConfiguration10");
            }
        }

        #endregion

        #region NewConfigurations

        public CustomizableCommand AddNewConfiguration
        {
            get
            {
                return this.gf;
            }

            set
            {
                if (object.Equals(this.gf, value)) return;
                this.gf = value;
                this.OnPropertyChanged("AddNewConfiguration");
            }
        }
        #endregion

        #region ManageConfigurations

        public CustomizableCommand ManageConfigurations
        {
            get
            {
                return this.gg;
            }

            set
            {
                if (object.Equals(this.gg, value)) return;
                this.gg = value;
                this.OnPropertyChanged("ManageConfigurations");
            }
        }
        #endregion

        #region SendConfigurationToCpy & Realtime monitoring

        public CustomizableCommand SendConfigurationToCpy
        {
            get
            {
                return this.gh;
            }

            set
            {
                if (object.Equals(this.gh, value))
                {
                    return;
                }

                this.gh = value;
                this.OnPropertyChanged("SendConfigurationToCpy");
            }
        }

        #endregion

        #region DiagnosticWindow

        public CustomizableCommand Diagnostic
        {
            get
            {
                return this.gi;
            }

            set
            {
                if (object.Equals(this.gi, value))
                {
                    return;
                }

                this.gi = value;
                this.OnPropertyChanged("Diagnostic");
            }
        }

        #endregion

        #region Template Manager
        public CustomizableCommand TemplateManager
        {
            get
            {
                return this.gj;
            }

            set
            {
                if (object.Equals(this.gj, value)) return;
                this.gj = value;
                this.OnPropertyChanged("TemplateManager");
            }
        }
        #endregion

        #region ExcelCommands

        public CustomizableCommand AstronomicalClockFx
        {
            get
            {
                return this.gk;
            }

            set
            {
                if (object.Equals(this.gk, value)) return;
                this.gk = value;
                this.OnPropertyChanged("AstronomicalClockFx");
            }
        }

        public CustomizableCommand SwitchFx
        {
            get
            {
                return this.gl;
            }

            set
            {
                if (object.Equals(this.gl, value)) return;
                this.gl = value;
                this.OnPropertyChanged("SwitchFx");
            }
        }

        public CustomizableCommand ProgramFx
        {
            get
            {
                return this.gm;
            }

            set
            {
                if (object.Equals(this.gm, value)) return;
                this.gm = value;
                this.OnPropertyChanged("ProgramFx");
            }
        }

        public CustomizableCommand GetExcelTemplateFile
        {
            get
            {
                return this.gn;
            }

            set
            {
                if (object.Equals(this.gn, value)) return;
                this.gn = value;
                this.OnPropertyChanged("GetExcelTemplateFile");
            }
        }

        public CustomizableCommand ImportExcelFile
        {
            get
            {
                return this.go;
            }

            set
            {
                if (object.Equals(this.go, value)) return;
                this.go = value;
                this.OnPropertyChanged("ImportExcelFile");
            }
        }

        public CustomizableCommand ImportModuleLoRaFile
        {
            get
            {
                return this.gp;
            }

            set
            {
                if (object.Equals(this.gp, value)) return;
                this.gp = value;
                this.OnPropertyChanged("ImportModuleLoRaFile");
            }
        }

        #endregion

        #region BIM

        public CustomizableCommand DisasterRecoverySetup
        {
            get
            {
                return this.gq;
            }

            set
            {
                if (object.Equals(this.gq, value)) return;
                this.gq = value;
                this.OnPropertyChanged("DisasterRecoverySetup");
            }
        }

        #endregion

        #endregion
    }
}
