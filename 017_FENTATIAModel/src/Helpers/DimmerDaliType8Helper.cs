/*
 * Gives the configuration tool a single shared helper for DALI Type 8 dimmer signals, for modules
 * whose part number is "SB2DALIT8230". The lookups read the signal's Provider as an IModule, check
 * the part number, and pass the call to the PNSB2DALIT8230 module. They return a per-ballast
 * option object, move between a ballast signal and its diagnostic signal, or list the ballast
 * signals covered by a group or master output. GetLiveDataTooltip turns a live diagnostic value
 * into localized text, one line for each flag that is set. Callers get the instance through
 * GetInstance; the helper keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Holds no per-call state, so one instance can serve every caller; each method reads only the
    /// signal it is given and that signal's provider module.
    /// </summary>
    public class DimmerDaliType8Helper
    {
        /// <summary>
        /// Set once by the static constructor and never reassigned, so GetInstance always returns
        /// the same object.
        /// </summary>
        private static readonly DimmerDaliType8Helper _dimmerDaliType8Helper;

        /// <summary>
        /// The runtime runs a static constructor once, before the first use of the type, so the
        /// instance exists before any GetInstance call returns.
        /// </summary>
        static DimmerDaliType8Helper()
        {
            if (_dimmerDaliType8Helper == null)
                _dimmerDaliType8Helper = new DimmerDaliType8Helper();
        }

        /// <summary>
        /// Returns the shared instance built in the static constructor; no lazy creation happens
        /// here.
        /// </summary>
        public static DimmerDaliType8Helper GetInstance()
        {
            return _dimmerDaliType8Helper;
        }

        /// <summary>
        /// Returns the module's stored options for one ballast signal, or null when the provider is
        /// not an SB2DALIT8230 module. GetDimmerBallastFromGroupSignal relies on that null to skip
        /// ballasts that have no options.
        /// </summary>
        public OptionDimmerDaliTypeEightModule GetDimmerProperty(ISignal dimmerSignal)
        {
            // The provider is used without a null check, so the signal must come from an IModule
            // provider.
            IModule dimmerModule = dimmerSignal.Provider as IModule;

            // Both the part number string and the concrete type must match; a module reporting
            // this part number but of another class still gets null.
            if(dimmerModule.PartNumber == "SB2DALIT8230")
            {
                PNSB2DALIT8230 dimModule = dimmerModule as PNSB2DALIT8230;
                if(dimModule != null)
                {
                    return dimModule.GetDimmerProperty(dimmerSignal as ModuleSignal);
                }
            }

            return null;
        }

        /// <summary>
        /// Maps a ballast signal to its matching diagnostic signal on the same module, or returns
        /// null for any other part number or module type.
        /// </summary>
        public ISignal GetDimmerDiagnosticSignal(ISignal dimmerSignal)
        {
            IModule dimmerModule = dimmerSignal.Provider as IModule;

            if (dimmerModule.PartNumber == "SB2DALIT8230")
            {
                PNSB2DALIT8230 dimModule = dimmerModule as PNSB2DALIT8230;
                if (dimModule != null)
                {
                    return dimModule.GetFromBallastToDiagnosticSignal(dimmerSignal as ModuleSignal);
                }
            }

            return null;
        }

        /// <summary>
        /// Inverse of GetDimmerDiagnosticSignal: maps a diagnostic signal back to its ballast
        /// signal, with the same null result when the module does not match.
        /// </summary>
        public ISignal GetDimmerBallastSignalFromDiagnosticSignal(ISignal dimmerSignal)
        {
            IModule dimmerModule = dimmerSignal.Provider as IModule;

            if (dimmerModule.PartNumber == "SB2DALIT8230")
            {
                PNSB2DALIT8230 dimModule = dimmerModule as PNSB2DALIT8230;
                if (dimModule != null)
                {
                    return dimModule.GetFromDiagnosticToBallastSignal(dimmerSignal as ModuleSignal);
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the Type 8 ballast signals on the same module that a group or master output
        /// drives. Any other work mode gives an empty list, never null, so callers can enumerate
        /// the result directly.
        /// </summary>
        internal List<ISignal> GetDimmerBallastFromGroupSignal(ISignal dimmerSignal)
        {
            List<ISignal> returnValue = new List<ISignal>();

            // The outer test shuts out every other work mode at once, so the branches below only
            // need to tell group from master.
            if(dimmerSignal.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliGroup || dimmerSignal.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliMaster)
            {
                if(dimmerSignal.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliGroup)
                {
                    // Scans the sibling output signals of the same provider module, keeping only
                    // those in DALI Type 8 ballast mode; the group signal itself is not in that
                    // mode and so is never part of the result.
                    foreach (ISignal subSgn in (dimmerSignal.Provider as IModule).ProvidedSignals[SignalDirections.Output].Where(p => p.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliType8))
                    {
                        // Ballasts whose options cannot be read are left out rather than treated
                        // as outside the group.
                        OptionDimmerDaliTypeEightModule groupProp = GetDimmerProperty(subSgn);
                        if (groupProp != null)
                        {
                            bool isGroup = false;

                            // The group signal's ordinal picks the flag: ordinals 65 to 80 map in
                            // order to Group1 to Group16. For example, ordinal 67 tests Group3.
                            // Any ordinal outside that range leaves isGroup false, so the result
                            // is empty.
                            switch (dimmerSignal.OrdinalCounter)
                            {
                                case 65:
                                    if (groupProp.Group1)
                                        isGroup = true;
                                    break;
                                case 66:
                                    if (groupProp.Group2)
                                        isGroup = true;
                                    break;
                                case 67:
                                    if (groupProp.Group3)
                                        isGroup = true;
                                    break;
                                case 68:
                                    if (groupProp.Group4)
                                        isGroup = true;
                                    break;
                                case 69:
                                    if (groupProp.Group5)
                                        isGroup = true;
                                    break;
                                case 70:
                                    if (groupProp.Group6)
                                        isGroup = true;
                                    break;
                                case 71:
                                    if (groupProp.Group7)
                                        isGroup = true;
                                    break;
                                case 72:
                                    if (groupProp.Group8)
                                        isGroup = true;
                                    break;
                                case 73:
                                    if (groupProp.Group9)
                                        isGroup = true;
                                    break;
                                case 74:
                                    if (groupProp.Group10)
                                        isGroup = true;
                                    break;
                                case 75:
                                    if (groupProp.Group11)
                                        isGroup = true;
                                    break;
                                case 76:
                                    if (groupProp.Group12)
                                        isGroup = true;
                                    break;
                                case 77:
                                    if (groupProp.Group13)
                                        isGroup = true;
                                    break;
                                case 78:
                                    if (groupProp.Group14)
                                        isGroup = true;
                                    break;
                                case 79:
                                    if (groupProp.Group15)
                                        isGroup = true;
                                    break;
                                case 80:
                                    if (groupProp.Group16)
                                        isGroup = true;
                                    break;
                            }

                            // A ballast whose NewSA equals 255 is left out even when its group
                            // flag is set; the master branch applies the same rule.
                            if (isGroup && groupProp.NewSA != 255)
                            {
                                returnValue.Add(subSgn);
                            }
                        }
                    }
                }
                else if (dimmerSignal.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliMaster)
                {
                    // The master output drives every Type 8 ballast on the module, with no group
                    // flag checked, so only the options lookup and the NewSA test filter them.
                    foreach (ISignal subSgn in (dimmerSignal.Provider as IModule).ProvidedSignals[SignalDirections.Output].Where(p => p.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliType8))
                    {
                        OptionDimmerDaliTypeEightModule groupProp = GetDimmerProperty(subSgn);

                        if (groupProp != null && groupProp.NewSA != 255)
                        {
                            returnValue.Add(subSgn);
                        }
                    }
                }
            }

            // Signals keep the order of the module's output list, and each appears at most once
            // because each is visited once.
            return returnValue;
        }

        /// <summary>
        /// Builds tooltip text for a live diagnostic reading. Master and module diagnostics use
        /// separate flag enums and separate localized strings. Any other work mode yields an empty
        /// string.
        /// </summary>
        public string GetLiveDataTooltip(ISignal sgn, double liveValue)
        {
            if(sgn.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_Dali8MasterDiagnostic)
            {
                // A value of exactly 256 is handled before the flag cast and returns the
                // not-available text instead of any flag lines.
                if (liveValue == 256)
                    return Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.NotAvailable;
                else
                {
                    // An explicit cast from double to an enum converts through the enum's
                    // underlying integer type, so any fractional part is dropped before the flags
                    // are tested.
                    MasterDali8DiagnosticFlags flgEnm = (MasterDali8DiagnosticFlags)liveValue;
                    string outText = "";

                    // Each flag that is set appends its text followed by a newline, in the fixed
                    // order of these checks. For example, a value with both the lamp failure flag
                    // and the short circuit flag set gives two lines, lamp failure first, and the
                    // text ends with a trailing newline.
                    if(flgEnm.HasFlag(MasterDali8DiagnosticFlags.AtLeastOneModuleFailure))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.AtLeastOneModuleFailure + System.Environment.NewLine;
                    }
                    if (flgEnm.HasFlag(MasterDali8DiagnosticFlags.AtLeastOneLampFailure))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.AtLeastOneLampFailure + System.Environment.NewLine;
                    }
                    if (flgEnm.HasFlag(MasterDali8DiagnosticFlags.AtLeastOneConflict))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.AtLeastOneConflict + System.Environment.NewLine;
                    }
                    if (flgEnm.HasFlag(MasterDali8DiagnosticFlags.AtLeastOneModuleDoesntReplay))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.AtLeastOneModuleDoesntReplay + System.Environment.NewLine;
                    }
                    if (flgEnm.HasFlag(MasterDali8DiagnosticFlags.NoAnswersFromAllDevices))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.NoAnswersFromAllDevices + System.Environment.NewLine;
                    }
                    if (flgEnm.HasFlag(MasterDali8DiagnosticFlags.DaliBusShortCircuited))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.DaliBusShortCircuited + System.Environment.NewLine;
                    }
                    if (flgEnm.HasFlag(MasterDali8DiagnosticFlags.VdaliBusLow))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.VdaliBusLow + System.Environment.NewLine;
                    }
                    if (flgEnm.HasFlag(MasterDali8DiagnosticFlags.MasterInternalPowerSupplyLow))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.MasterInternalPowerSupplyLow + System.Environment.NewLine;
                    }

                    // Empty text means none of the tested flags were set, including for a zero
                    // value, so the no-error message is shown instead of a blank tooltip.
                    if (outText == "")
                    {
                        return Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.NoError;
                    }
                    else
                    {
                        return outText;
                    }
                }
            }
            else if (sgn.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_Dali8Diagnostic)
            {
                // Module diagnostics mirror the master branch: the same 256 rule, but with texts
                // from the DiagModule strings.
                if (liveValue == 256)
                    return Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagModule.NotAvailable;
                else
                {
                    // Uses the module-level flag enum; its members are distinct from those of the
                    // master enum, so the same number can produce different lines here.
                    ModuleDali8DiagnosticFlags flgEnm = (ModuleDali8DiagnosticFlags)liveValue;
                    string outText = "";

                    if (flgEnm.HasFlag(ModuleDali8DiagnosticFlags.ModuleFailure))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagModule.ModuleFailure + System.Environment.NewLine;
                    }
                    if(flgEnm.HasFlag(ModuleDali8DiagnosticFlags.ModuleLampFailure))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagModule.ModuleLampFailure + System.Environment.NewLine;
                    }
                    if(flgEnm.HasFlag(ModuleDali8DiagnosticFlags.ModuleReplaysWithIncorrectFrame))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagModule.ModuleReplaysWithIncorrectFrame + System.Environment.NewLine;
                    }
                    if (flgEnm.HasFlag(ModuleDali8DiagnosticFlags.ModuleDoesntReplay))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagModule.ModuleDoesntReplay + System.Environment.NewLine;
                    }
                    if(flgEnm.HasFlag(ModuleDali8DiagnosticFlags.NoAnswersFromAllDevices))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagModule.NoAnswersFromAllDevices + System.Environment.NewLine;
                    }
                    if(flgEnm.HasFlag(ModuleDali8DiagnosticFlags.DaliBusShortCircuited))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagModule.DaliBusShortCircuited + System.Environment.NewLine;
                    }
                    if(flgEnm.HasFlag(ModuleDali8DiagnosticFlags.VDaliBusLow))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagModule.VDaliBusLow + System.Environment.NewLine;
                    }
                    if(flgEnm.HasFlag(ModuleDali8DiagnosticFlags.MasterInternalPowerSupplyLow))
                    {
                        outText += Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagModule.MasterInternalPowerSupplyLow + System.Environment.NewLine;
                    }

                    // As in the master branch, a value with no tested flag set falls back to the
                    // module's no-error text.
                    if (outText == "")
                    {
                        return Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagModule.NoError;
                    }
                    else
                    {
                        return outText;
                    }
                }
            }
            // Signals in any other work mode get no tooltip text.
            return string.Empty;
        }
    }
}
