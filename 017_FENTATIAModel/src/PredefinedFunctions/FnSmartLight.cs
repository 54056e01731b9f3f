/*
 * Builds the smart light function: one state signal, five diagnostic signals and nineteen
 * signal-filtering items on a single Function object, plus its configuration options registered
 * with OptionManager under the function's UId. OnSetupFunction is the entry point. It creates
 * _function, fills the provided signals and the FunctionItems map in a fixed order, and calls
 * SetupParameter last, because RawFunction, the item properties and every option accessor depend
 * on _function. UpdateFunctionByWorkMode rebuilds the filters of the four output-side items when
 * the global work mode changes. UpdateSmartLightInfo derives summary flags from the work mode and
 * from which items have consumed signals. LoadDali8ParameterFromSignalProperties folds DALI type 8
 * device limits over the consumed signals of ControllerOutput.
 */
#region Namespaces

using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.Model.Options;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using System.Collections.Generic;
using System.Linq;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

#endregion

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Represents the smart light function.
    /// </summary>
    public class FnSmartLight : FnBaseV2
    {
        #region Fields

        /// <summary>
        /// Holds the Function built by OnSetupFunction. RawFunction, SignalStatus,
        /// DiagnosticAnalogueDimmerOutputLevel and every item property read it, so they only give
        /// results after setup has run. The RawFunction setter also writes it, and stores null when
        /// the value is not a Function.
        /// </summary>
        private Function _function;

        #endregion

        #region Constructors

        /// <summary>
        /// Initiates a new instance of type FnSmartLight.
        /// </summary>
        /// <param name="fun"></param>
        public FnSmartLight(IFunction fun = null) : base(fun)
        {

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Carries the result of LoadDali8ParameterFromSignalProperties. It holds the lowest
        /// minimum level, highest maximum level and lowest fade rate, plus the colour temperature
        /// bounds: TcLowest is the smallest TcMin and TclHighest the largest TcMax over the devices
        /// that contributed.
        /// </summary>
        public class Dali8Limits
        {
            /// <summary>
            /// Each property is always written by LoadDali8ParameterFromSignalProperties, either
            /// with the aggregate or with a fixed fallback: 1 for LevelLowest, 254 for
            /// LevelHighest, 0 for FadeRateLowest, 65534 for TclHighest and 1 for TcLowest.
            /// </summary>
            public int LevelLowest { get; set; }
            public int LevelHighest { get; set; }
            public int FadeRateLowest { get; set; }
            /// <summary>
            /// TclHighest is the upper colour temperature bound, paired with TcLowest; it comes
            /// from the largest TcMax under 65535 reported by any contributing device.
            /// </summary>
            public int TclHighest { get; set; }
            public int TcLowest { get; set; }
        }

        /// <summary>
        /// Walks the consumed signals of ControllerOutput and reads each DALI type 8 device's
        /// options through DimmerDaliType8Helper. It keeps the lowest MinLevel, highest MaxLevel,
        /// lowest TcMin, highest TcMax and lowest FadeRate. A device value only counts when it is
        /// under 255 (levels, fade rate) or under 65535 (colour temperatures). Example: devices
        /// with MinLevel 10 and 255 and MaxLevel 200 and 230 give LevelLowest 10 and LevelHighest
        /// 230. Any bound no device supplies falls back to its fixed default.
        /// </summary>
        public Dali8Limits LoadDali8ParameterFromSignalProperties()
        {
            var dl = new Dali8Limits();

            // These starting values equal the fallbacks the final block writes when no device
            // contributes, so the returned object has every field filled in either case.
            dl.LevelHighest = 254;
            dl.LevelLowest = 1;
            dl.TclHighest = 65534;
            dl.TcLowest = 1;
            dl.FadeRateLowest = 0;

            // Running aggregates start at the far end of their direction: minimums at
            // int.MaxValue, maximums at -1. A device value in range replaces them, and an
            // aggregate still at its start value at the end means nothing was found for that
            // quantity.
            int levelLowest = int.MaxValue;
            int levelHighest = -1;
            int tcLowest = int.MaxValue;
            int tcHighest = -1;
            int fadeRateLowest = int.MaxValue;

            // Per-device scratch values use sentinels to mean the device gave no usable value: -1
            // for the lower bounds and fade rate, int.MaxValue for the upper bounds. Every branch
            // below resets them before reading a device, so one device's numbers cannot carry over
            // into the next.
            int tmpLevelLow = -1;
            int tmpLevelHigh = int.MaxValue;
            int tmpFadeRate = -1;
            int tmpTcLow = -1;
            int tmpTcHigh = int.MaxValue;



            // With no consumed signals the loop is skipped, every aggregate stays at its sentinel,
            // and the result holds only the fallbacks.
            if (this.ControllerOutput.ConsumedSignalsCount() > 0)
            {
                // Each consumed entry carries only a SignalId. The CurrentWorkMode of the resolved
                // signal picks one of three ways to reach the devices behind it: group, master, or
                // the signal itself.
                foreach (Management.ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject cso in this.ControllerOutput.ConsumedSignals())
                {
                    // The signal is resolved by id through the Installation singleton's indexer
                    // and cast to ISignal, so CurrentWorkMode, Provider and OrdinalCounter can be
                    // read from it.
                    var sig = Installation.Installation.GetInstance()[cso.SignalId] as FENTATIA.Model.Interfaces.ISignal;

                    //check if consumed signals were DimmerDaliGroup
                    if (sig.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliGroup)
                    {
                        // A group output stands for several devices. The code therefore goes to
                        // the module that provides it and examines the outputs that module offers.
                        var module = (sig.Provider as FENTATIA.Model.Interfaces.IModule);

                        // Only outputs of the same provider module whose current work mode is
                        // Out_Real_DimmerDaliType8 are candidates; other outputs of that module
                        // are skipped.
                        IEnumerable<FENTATIA.Model.Interfaces.ISignal> sigsModuleList = module.ProvidedSignals[SignalDirections.Output].Where(p => p.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliType8);

                        foreach (var signalModule in sigsModuleList)
                        {
                            // properties is the per-device option object that carries the sixteen
                            // Group flags tested below. A null result skips that device.
                            OptionDimmerDaliTypeEightModule properties = DimmerDaliType8Helper.GetInstance().GetDimmerProperty(signalModule);

                            if (properties != null)
                            {
                                //check if its group
                                bool isGroup = false;
                                // The OrdinalCounter of the group signal selects which Group flag
                                // to test: 65 maps to Group1, 66 to Group2, and so on up to 80 for
                                // Group16. Any other ordinal matches no case and leaves isGroup
                                // false, so no device contributes through that signal. Example:
                                // ordinal 67 admits only devices whose Group3 flag is set.
                                switch (sig.OrdinalCounter)
                                {
                                    case 65:
                                        if (properties.Group1)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 66:
                                        if (properties.Group2)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 67:
                                        if (properties.Group3)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 68:
                                        if (properties.Group4)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 69:
                                        if (properties.Group5)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 70:
                                        if (properties.Group6)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 71:
                                        if (properties.Group7)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 72:
                                        if (properties.Group8)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 73:
                                        if (properties.Group9)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 74:
                                        if (properties.Group10)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 75:
                                        if (properties.Group11)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 76:
                                        if (properties.Group12)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 77:
                                        if (properties.Group13)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 78:
                                        if (properties.Group14)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 79:
                                        if (properties.Group15)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                    case 80:
                                        if (properties.Group16)
                                        {
                                            isGroup = true;
                                        }
                                        break;
                                }

                                // Only member devices reach the aggregation. Their scratch values
                                // are reset first so a previous device leaves nothing behind.
                                if (isGroup)
                                {
                                    tmpLevelLow = -1;
                                    tmpLevelHigh = int.MaxValue;
                                    tmpFadeRate = -1;
                                    tmpTcLow = -1;
                                    tmpTcHigh = int.MaxValue;


                                    // Repeats the helper lookup already done for properties on the
                                    // same signalModule, and reads the limits from that result.
                                    OptionDimmerDaliTypeEightModule propertiesSignalModule = DimmerDaliType8Helper.GetInstance().GetDimmerProperty(signalModule);
                                    if (propertiesSignalModule != null)
                                    {
                                        // A MinLevel of 255 or more counts as no value and leaves
                                        // tmpLevelLow at -1. The same applies below to MaxLevel
                                        // and FadeRate with 255, and to TcMin and TcMax with
                                        // 65535. Example: MinLevel 255 with MaxLevel 200 lets only
                                        // the maximum take part.
                                        if (propertiesSignalModule.MinLevel < 255)
                                        {
                                            tmpLevelLow = propertiesSignalModule.MinLevel;
                                        }

                                        if (propertiesSignalModule.MaxLevel < 255)
                                        {
                                            tmpLevelHigh = propertiesSignalModule.MaxLevel;
                                        }

                                        // Colour temperature bounds use the 65535 cut-off instead
                                        // of 255, so any value up to 65534 is accepted.
                                        if (propertiesSignalModule.TcMin < 65535)
                                        {
                                            tmpTcLow = propertiesSignalModule.TcMin;
                                        }

                                        if (propertiesSignalModule.TcMax < 65535)
                                        {
                                            tmpTcHigh = propertiesSignalModule.TcMax;
                                        }

                                        if (propertiesSignalModule.FadeRate < 255)
                                        {
                                            tmpFadeRate = propertiesSignalModule.FadeRate;
                                        }
                                    }

                                    // Folds the device into the running aggregates. A lower
                                    // MinLevel, TcMin or FadeRate replaces the current minimum,
                                    // and a higher MaxLevel or TcMax replaces the current maximum.
                                    // The sentinel checks keep ignored values out. Example: with
                                    // levelLowest at 20, a device MinLevel of 5 gives 5, while a
                                    // MinLevel of 255 leaves 20.
                                    if (tmpLevelLow != -1 && tmpLevelLow < levelLowest)
                                    {
                                        levelLowest = tmpLevelLow;
                                    }

                                    // The maximum side keeps the widest range. Devices reporting
                                    // MaxLevel 200 and 230 leave levelHighest at 230.
                                    if (tmpLevelHigh != int.MaxValue && tmpLevelHigh > levelHighest)
                                    {
                                        levelHighest = tmpLevelHigh;
                                    }

                                    if (tmpTcLow != -1 && tmpTcLow < tcLowest)
                                    {
                                        tcLowest = tmpTcLow;
                                    }

                                    if (tmpTcHigh != int.MaxValue && tmpTcHigh > tcHighest)
                                    {
                                        tcHighest = tmpTcHigh;
                                    }

                                    // The fade rate keeps the lowest reported value, so 3 and 7
                                    // give 3. An unset fade rate of 255 or more is skipped.
                                    if (tmpFadeRate != -1 && tmpFadeRate < fadeRateLowest)
                                    {
                                        fadeRateLowest = tmpFadeRate;
                                    }
                                }
                            }
                        }

                    }
                    else if (sig.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliMaster)
                    {
                        // For a master output, every Out_Real_DimmerDaliType8 output of the
                        // providing module contributes, with no group membership test.
                        var module = (sig.Provider as FENTATIA.Model.Interfaces.IModule);

                        IEnumerable<FENTATIA.Model.Interfaces.ISignal> sigsModuleList = module.ProvidedSignals[SignalDirections.Output].Where(p => p.CurrentWorkMode == SignalModalities.Out_Real_DimmerDaliType8);

                        foreach (var signalModule in sigsModuleList)
                        {
                            // The scratch values are reset before the null check. A device whose
                            // options come back null therefore adds nothing to the aggregates.
                            OptionDimmerDaliTypeEightModule propertiesSignalModule = DimmerDaliType8Helper.GetInstance().GetDimmerProperty(signalModule);

                            tmpLevelLow = -1;
                            tmpLevelHigh = int.MaxValue;
                            tmpFadeRate = -1;
                            tmpTcLow = -1;
                            tmpTcHigh = int.MaxValue;

                            if (propertiesSignalModule != null)
                            {
                                if (propertiesSignalModule.MinLevel < 255)
                                {
                                    tmpLevelLow = propertiesSignalModule.MinLevel;
                                }

                                if (propertiesSignalModule.MaxLevel < 255)
                                {
                                    tmpLevelHigh = propertiesSignalModule.MaxLevel;
                                }

                                if (propertiesSignalModule.TcMin < 65535)
                                {
                                    tmpTcLow = propertiesSignalModule.TcMin;
                                }

                                if (propertiesSignalModule.TcMax < 65535)
                                {
                                    tmpTcHigh = propertiesSignalModule.TcMax;
                                }

                                if (propertiesSignalModule.FadeRate < 255)
                                {
                                    tmpFadeRate = propertiesSignalModule.FadeRate;
                                }
                            }

                            // These folding rules are the same as in the group and single-signal
                            // branches. A change to how limits combine has to be made in all three
                            // places to keep results consistent.
                            if (tmpLevelLow != -1 && tmpLevelLow < levelLowest)
                            {
                                levelLowest = tmpLevelLow;
                            }

                            if (tmpLevelHigh != int.MaxValue && tmpLevelHigh > levelHighest)
                            {
                                levelHighest = tmpLevelHigh;
                            }

                            if (tmpTcLow != -1 && tmpTcLow < tcLowest)
                            {
                                tcLowest = tmpTcLow;
                            }

                            if (tmpTcHigh != int.MaxValue && tmpTcHigh > tcHighest)
                            {
                                tcHighest = tmpTcHigh;
                            }

                            if (tmpFadeRate != -1 && tmpFadeRate < fadeRateLowest)
                            {
                                fadeRateLowest = tmpFadeRate;
                            }

                        }

                    }
                    else
                    {
                        // Any other work mode is treated as one device: the consumed signal itself
                        // is passed to the helper instead of a scan of its module.
                        OptionDimmerDaliTypeEightModule propertiesSignalModule = DimmerDaliType8Helper.GetInstance().GetDimmerProperty(sig);

                        tmpLevelLow = -1;
                        tmpLevelHigh = int.MaxValue;
                        tmpFadeRate = -1;
                        tmpTcLow = -1;
                        tmpTcHigh = int.MaxValue;

                        // A null result leaves every scratch value at its sentinel, so this signal
                        // contributes nothing.
                        if (propertiesSignalModule != null)
                        {
                            if (propertiesSignalModule.MinLevel < 255)
                            {
                                tmpLevelLow = propertiesSignalModule.MinLevel;
                            }

                            if (propertiesSignalModule.MaxLevel < 255)
                            {
                                tmpLevelHigh = propertiesSignalModule.MaxLevel;
                            }

                            if (propertiesSignalModule.TcMin < 65535)
                            {
                                tmpTcLow = propertiesSignalModule.TcMin;
                            }

                            if (propertiesSignalModule.TcMax < 65535)
                            {
                                tmpTcHigh = propertiesSignalModule.TcMax;
                            }

                            if (propertiesSignalModule.FadeRate < 255)
                            {
                                tmpFadeRate = propertiesSignalModule.FadeRate;
                            }
                        }

                        if (tmpLevelLow != -1 && tmpLevelLow < levelLowest)
                        {
                            levelLowest = tmpLevelLow;
                        }

                        if (tmpLevelHigh != int.MaxValue && tmpLevelHigh > levelHighest)
                        {
                            levelHighest = tmpLevelHigh;
                        }

                        if (tmpTcLow != -1 && tmpTcLow < tcLowest)
                        {
                            tcLowest = tmpTcLow;
                        }

                        if (tmpTcHigh != int.MaxValue && tmpTcHigh > tcHighest)
                        {
                            tcHighest = tmpTcHigh;
                        }

                        if (tmpFadeRate != -1 && tmpFadeRate < fadeRateLowest)
                        {
                            fadeRateLowest = tmpFadeRate;
                        }
                    }

                }
            }


            // Turns aggregates into results. An aggregate still at a sentinel means no device
            // supplied that value, and the fixed fallback is used. Example: with no consumed
            // signals the result is LevelLowest 1, LevelHighest 254, TcLowest 1, TclHighest 65534
            // and FadeRateLowest 0.
            if (levelLowest != -1 && levelLowest != int.MaxValue)
            {
                dl.LevelLowest = levelLowest;
            }
            else
            {
                dl.LevelLowest = 1;
            }

            // The highest level falls back to 254 when no device reported a MaxLevel under 255.
            if (levelHighest != int.MaxValue && levelHighest != -1)
            {
                dl.LevelHighest = levelHighest;
            }
            else
            {
                dl.LevelHighest = 254;
            }

            // The lowest colour temperature falls back to 1 when no device reported a TcMin under
            // 65535.
            if (tcLowest != -1 && tcLowest != int.MaxValue)
            {
                dl.TcLowest = tcLowest;
            }
            else
            {
                dl.TcLowest = 1;
            }

            // TclHighest falls back to 65534, one below the 65535 cut-off used when reading TcMax.
            if (tcHighest != int.MaxValue && tcHighest != -1)
            {
                dl.TclHighest = tcHighest;
            }
            else
            {
                dl.TclHighest = 65534;
            }

            // The fade rate falls back to 0 when no device reported a value under 255.
            if (fadeRateLowest != -1 && fadeRateLowest != int.MaxValue)
            {
                dl.FadeRateLowest = fadeRateLowest;
            }
            else
            {
                dl.FadeRateLowest = 0;
            }

            return dl;
        }

        /// <summary>
        /// Get the desc for TC based on the mired value
        /// </summary>
        /// <returns></returns>
        public string TcLabel(int val)
        {
            // Zero or negative input gets the placeholder text. Zero would divide by zero, and a
            // negative value would give a negative temperature.
            if (val > 0)
            {
                // Converts mirek to kelvin with integer division, reusing the parameter for the
                // result. Example: 250 gives 4000, and 370 gives 2702 because the fraction is
                // dropped.
                val = 1000000 / val;
                // The text keeps the Mirek prefix and puts the kelvin value in parentheses, for
                // example "Mirek (4000°K)".
                return "Mirek (" + val.ToString() + "°K)";
            }
            else
            {
                return "Mirek (null °K)";
            }

        }

        /// <summary>
        /// The global work mode option triggers the update.
        /// </summary>
        /// <param name="globalSelectedWorkMode">The current global work mode option.</param>
        public void UpdateFunctionByWorkMode(SmartLightWorkModes globalSelectedWorkMode)
        {
            // The same work mode is applied to ControllerOutput, both zones and GroupAdjustment in
            // turn. Each call clears and rebuilds its own item's filter.
            UpdateAllStepsByWorkMode(ControllerOutput, globalSelectedWorkMode);
            UpdateAllStepsByWorkMode(OutputZone1, globalSelectedWorkMode);
            UpdateAllStepsByWorkMode(OutputZone2, globalSelectedWorkMode);
            UpdateAllStepsByWorkMode(GroupAdjustment, globalSelectedWorkMode);
        }

        /// <summary>
        /// Hide, clear or show the provided function item steps based on a selection made by the user.
        /// </summary>
        /// <param name="functionItemSignal"></param>
        /// <param name="globalSelectedWorkMode"></param>
        private void UpdateAllStepsByWorkMode(FunctionItemSignal functionItemSignal, SmartLightWorkModes globalSelectedWorkMode)
        {
            #region Remove all criteria, options by mode, etc.

            // Clearing first means the criteria, output exclude list, root modalities and per-mode
            // options of an earlier mode do not remain when the mode changes. Scalar filter
            // settings are not cleared; each keeps its value unless a case below assigns it.
            functionItemSignal.SignalsToFilter.SignalCriteria.Clear();
            functionItemSignal.SignalsToFilter.OutputExcludeList.Clear();
            functionItemSignal.SignalsToFilter.RootModalities.Clear();
            functionItemSignal.OptionsByMode.Clear();

            #endregion Remove all criteria, options by mode, etc.

            #region Add or remove filter

            // The first pass sets the numeric and boolean filter settings per mode group. The four
            // Dali8 modes and the eight Dali, 10V, SmartDupline and Widup modes get identical
            // settings except AllowOnlyASignalForEachModule, which is true only for the Dali8
            // modes.
            switch (globalSelectedWorkMode)
            {
                case SmartLightWorkModes.Dimmer_Dali8:
                case SmartLightWorkModes.Constant_Dali8:
                case SmartLightWorkModes.DimmerWithColour_Dali8:
                case SmartLightWorkModes.ConstantWithColour_Dali8:
                    // At least one and at most 100 signals can be chosen in the Dali8 modes.
                    functionItemSignal.SignalsToFilter.MaxNumOfSignals = 100;
                    functionItemSignal.SignalsToFilter.MinNumOfSignals = 1;
                    functionItemSignal.SignalsToFilter.AllowMutipleSubnetResult = false;
                    functionItemSignal.SignalsToFilter.AllowMultipleWorkModeResult = false;
                    functionItemSignal.SignalsToFilter.ExcludeUsedSignals = true;
                    functionItemSignal.SignalsToFilter.ExcludeUsedOutputs = true;
                    functionItemSignal.SignalsToFilter.GroupByProvider = true;
                    functionItemSignal.SignalsToFilter.ShowOnlySpecifyModalities = false;
                    functionItemSignal.SignalsToFilter.AllowOnlyASignalForEachModule = true;
                    functionItemSignal.SignalsToFilter.AllowOnlyAModuleButAllItsSignals = false;
                    break;
                case SmartLightWorkModes.Dimmer_Dali:
                case SmartLightWorkModes.Dimmer_10V:
                case SmartLightWorkModes.Constant_Dali:
                case SmartLightWorkModes.Constant_10V:
                case SmartLightWorkModes.Dimmer_SmartDupline:
                case SmartLightWorkModes.Dimmer_Widup:
                case SmartLightWorkModes.Constant_SmartDupline:
                case SmartLightWorkModes.Constant_Widup:
                    functionItemSignal.SignalsToFilter.MaxNumOfSignals = 100;
                    functionItemSignal.SignalsToFilter.MinNumOfSignals = 1;
                    functionItemSignal.SignalsToFilter.AllowMutipleSubnetResult = false;
                    functionItemSignal.SignalsToFilter.AllowMultipleWorkModeResult = false;
                    functionItemSignal.SignalsToFilter.ExcludeUsedSignals = true;
                    functionItemSignal.SignalsToFilter.ExcludeUsedOutputs = true;
                    functionItemSignal.SignalsToFilter.GroupByProvider = true;
                    functionItemSignal.SignalsToFilter.ShowOnlySpecifyModalities = false;
                    functionItemSignal.SignalsToFilter.AllowOnlyASignalForEachModule = false;
                    functionItemSignal.SignalsToFilter.AllowOnlyAModuleButAllItsSignals = false;
                    break;
                // BasicDimmer_Dupline caps the selection at 4 signals and Dupline_RGB at 5, the
                // same counts as the modalities each adds in the second pass.
                // AllowMutipleSubnetResult and GroupByProvider are not assigned in these two
                // cases, so they keep whatever values the item already held.
                case SmartLightWorkModes.BasicDimmer_Dupline:
                    functionItemSignal.SignalsToFilter.MaxNumOfSignals = 4;
                    functionItemSignal.SignalsToFilter.MinNumOfSignals = 1;
                    functionItemSignal.SignalsToFilter.ExcludeUsedSignals = true;
                    functionItemSignal.SignalsToFilter.AllowOnlyAModuleButAllItsSignals = true;
                    functionItemSignal.SignalsToFilter.AllowMultipleWorkModeResult = true;
                    functionItemSignal.SignalsToFilter.ExcludeUsedOutputs = true;
                    functionItemSignal.SignalsToFilter.ShowOnlySpecifyModalities = true;
                    functionItemSignal.SignalsToFilter.AllowOnlyASignalForEachModule = false;
                    break;
                case SmartLightWorkModes.Dupline_RGB:
                    functionItemSignal.SignalsToFilter.MaxNumOfSignals = 5;
                    functionItemSignal.SignalsToFilter.MinNumOfSignals = 1;
                    functionItemSignal.SignalsToFilter.ExcludeUsedSignals = true;
                    functionItemSignal.SignalsToFilter.AllowOnlyAModuleButAllItsSignals = true;
                    functionItemSignal.SignalsToFilter.AllowMultipleWorkModeResult = true;
                    functionItemSignal.SignalsToFilter.ExcludeUsedOutputs = true;
                    functionItemSignal.SignalsToFilter.ShowOnlySpecifyModalities = true;
                    functionItemSignal.SignalsToFilter.AllowOnlyASignalForEachModule = false;
                    break;
                // OnOff_Relay is the only mode that sets AllowMutipleSubnetResult to true and
                // GroupByProvider to false.
                case SmartLightWorkModes.OnOff_Relay:
                    functionItemSignal.SignalsToFilter.MaxNumOfSignals = 100;
                    functionItemSignal.SignalsToFilter.MinNumOfSignals = 1;
                    functionItemSignal.SignalsToFilter.AllowMutipleSubnetResult = true;
                    functionItemSignal.SignalsToFilter.AllowMultipleWorkModeResult = true;
                    functionItemSignal.SignalsToFilter.ExcludeUsedSignals = true;
                    functionItemSignal.SignalsToFilter.ExcludeUsedOutputs = true;
                    functionItemSignal.SignalsToFilter.GroupByProvider = false;
                    functionItemSignal.SignalsToFilter.ShowOnlySpecifyModalities = false;
                    functionItemSignal.SignalsToFilter.AllowOnlyASignalForEachModule = false;
                    functionItemSignal.SignalsToFilter.AllowOnlyAModuleButAllItsSignals = false;
                    break;
                // An unknown mode returns here. The item keeps the emptied collections from above
                // and no new criteria or per-mode options.
                default:
                    return;
            }

            #endregion Add or remove filter

            #region Add signal criteria

            // The second pass adds the accepted modalities, each with an empty option list. Both
            // switches list the same fifteen modes, so a mode added to one must also be added to
            // the other for its item to get both settings and criteria.
            switch (globalSelectedWorkMode)
            {
                // The Dali8 modes accept master, group and individual type 8 outputs. These are
                // the three cases LoadDali8ParameterFromSignalProperties tells apart when it reads
                // limits from ControllerOutput.
                case SmartLightWorkModes.Dimmer_Dali8:
                case SmartLightWorkModes.Constant_Dali8:
                case SmartLightWorkModes.DimmerWithColour_Dali8:
                case SmartLightWorkModes.ConstantWithColour_Dali8:
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_DimmerDaliMaster, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_DimmerDaliGroup, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_DimmerDaliType8, false);

                    // Each accepted modality gets its own empty option list. Because the map was
                    // cleared above, these entries start from an empty map.
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_DimmerDaliType8,
                        new List<Option>());
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_DimmerDaliGroup,
                        new List<Option>());
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_DimmerDaliMaster,
                        new List<Option>());
                    break;
                // The plain Dali modes accept only Out_Real_DimmerDali.
                case SmartLightWorkModes.Dimmer_Dali:
                case SmartLightWorkModes.Constant_Dali:
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_DimmerDali, false);
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_DimmerDali, new List<Option>());
                    break;
                // The SmartDupline modes accept both Out_Real_DimmerDali and Out_Real_Dimmer, each
                // with its own empty option list.
                case SmartLightWorkModes.Dimmer_SmartDupline:
                case SmartLightWorkModes.Constant_SmartDupline:
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_DimmerDali, false);
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_DimmerDali, new List<Option>());
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Dimmer, false);
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer, new List<Option>());
                    break;
                // The Widup modes accept wireless dimmers rather than the Dupline dimmer modalities.
                case SmartLightWorkModes.Dimmer_Widup:
                case SmartLightWorkModes.Constant_Widup:
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Dimmer_Wireless, false);
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Wireless,
                        new List<Option>());
                    break;
                // The 1-10 V modes accept 0-10 dimmers rather than DALI dimmers.
                case SmartLightWorkModes.Dimmer_10V:
                case SmartLightWorkModes.Constant_10V:
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Dimmer_0_10, false);
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_0_10, new List<Option>());
                    break;
                // BasicDimmer_Dupline accepts one status input modality and three dim output
                // modalities. Dupline_RGB below accepts the same four plus DimC3.
                case SmartLightWorkModes.BasicDimmer_Dupline:

                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.In_Real_Dimmer_Dupline_St, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Dimmer_Dupline_Dim, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Dimmer_Dupline_DimC1, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Dimmer_Dupline_DimC2, false);

                    functionItemSignal.OptionsByMode.Add(SignalModalities.In_Real_Dimmer_Dupline_St,
                        new List<Option>());
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Dupline_Dim,
                        new List<Option>());
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Dupline_DimC1,
                        new List<Option>());
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Dupline_DimC2,
                        new List<Option>());
                    break;
                case SmartLightWorkModes.Dupline_RGB:
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.In_Real_Dimmer_Dupline_St, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Dimmer_Dupline_Dim, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Dimmer_Dupline_DimC1, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Dimmer_Dupline_DimC2, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Dimmer_Dupline_DimC3, false);

                    functionItemSignal.OptionsByMode.Add(SignalModalities.In_Real_Dimmer_Dupline_St,
                        new List<Option>());
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Dupline_Dim,
                        new List<Option>());
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Dupline_DimC1,
                        new List<Option>());
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Dupline_DimC2,
                        new List<Option>());
                    functionItemSignal.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Dupline_DimC3,
                        new List<Option>());
                    break;
                case SmartLightWorkModes.OnOff_Relay:
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Digital_Rele, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Digital_Led, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Digital_Led_White, false);
                    functionItemSignal.SignalsToFilter.AddSignalCriteria(
                        SignalModalities.Out_Real_Digital_Led_Blue, false);

                    // OnOff_Relay adds Out_Real_Digital as a root modality, removes Status_Fx from
                    // the roots, and puts motor, dimmer and car-park counter modalities on the
                    // exclusion list.
                    functionItemSignal.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
                   
                    functionItemSignal.SignalsToFilter.RemoveRootModality(SignalModalities.Status_Fx);

                    functionItemSignal.SignalsToFilter.AddToModalitiesExclusionList(
                        SignalModalities.Out_Real_Digital_Motor);
                    functionItemSignal.SignalsToFilter.AddToModalitiesExclusionList(
                        SignalModalities.Out_Real_Digital_Motor_Rotation);
                    functionItemSignal.SignalsToFilter.AddToModalitiesExclusionList(
                        SignalModalities.Out_Real_Dimmer);
                    functionItemSignal.SignalsToFilter.AddToModalitiesExclusionList(
                        SignalModalities.Out_Real_Dimmer_Hidden);


                    functionItemSignal.SignalsToFilter.AddToModalitiesExclusionList(
                         SignalModalities.In_Real_Digital_Carpark_Counter);


                    break;
                default:
                    return;
            }

            #endregion Add signal criteria
        }

        /// <summary>
        /// Initialize the function and bind it to the pre-existing object model.
        /// </summary>
        protected override void OnSetupFunction()
        {
            // The Function is created with its type name, element family and a label generator.
            // Everything below attaches to this instance, and SetupParameter at the end reaches it
            // through RawFunction.
            _function = new Function(
                "FN__SmartLight",
                ElementFamilies.Function__LightDali,
                new FnSmartLightSignalStateLabelGenerator());

            #region ProvidedSignals

            // The single state signal becomes index 0 of the State list, which is what
            // SignalStatus returns.
            _function.ProvidedSignals[SignalDirections.State].Add(
                FactorySignal.GetSignalState(
                    _function,
                    SignalModalities.Status_Fx_Predefined_Digital_Lux_Dali));

            // InfoEvent is given a continuous selection range from -1 to 30005, and InfoLevel from
            // -1 to 1.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 30005;
            _function.StateOption.InfoEvent.IsContinuousSelection = true;
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;
            _function.StateOption.InfoLevel.IsContinuousSelection = true;

            // The diagnostic signals are added in a fixed order with the running numbers 1 to 5,
            // each followed by 1 and a text key. The output level signal must stay first, because
            // DiagnosticAnalogueDimmerOutputLevel reads index 0 of the Diagnostic list.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetFunctionDiagnosticSignal(
                    _function, 
                    DiagnosticFamily.Dimmer_Output_Level,
                    SignalModalities.Diagnostic_Fx_Predefined_Analogue_DimmerOutputLevel,
                    SchedulerPriority.MEDIUM_PRIORITY, 
                    1, 
                    1,
                    "smartlight_level"));

            // The colour level diagnostic is second, with running number 2 and key
            // smartlight_colour.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetFunctionDiagnosticSignal(
                    _function,
                    DiagnosticFamily.Dimmer_Colour_Level,
                    SignalModalities.Diagnostic_Fx_Predefined_Analogue_DimmerColourLevel,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    2,
                    1,
                    "smartlight_colour"));

            // The automation-disabled, high-override and low-override diagnostics follow as
            // numbers 3, 4 and 5.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetFunctionDiagnosticSignal(
                    _function,
                    DiagnosticFamily.Automation_Disable,
                    SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    3,
                    1,
                    "automation_disabled"));

            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetFunctionDiagnosticSignal(
                    _function,
                    DiagnosticFamily.Override_High_Active,
                    SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    4,
                    1,
                    "ovr_high_active"));

            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetFunctionDiagnosticSignal(
                    _function,
                    DiagnosticFamily.Override_Low_Active,
                    SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    5,
                    1,
                    "ovr_low_active"));

            #endregion ProvidedSignals

            #region FunctionItems

            // Each item is stored under its FItems name string. The public item properties look
            // items up with the same string, so the keys here and in the properties must stay in
            // step.
            _function.FunctionItems.Add(FItems.SignalCommands.ToString(), GetFunctionItem_SignalCommands(_function));
            _function.FunctionItems.Add(FItems.ControllerOutput.ToString(), GetFunctionItem_ControllerOutput(_function));
            _function.FunctionItems.Add(FItems.RoomLuxSensor.ToString(), GetFunctionItem_RoomLuxSensor(_function));
            _function.FunctionItems.Add(FItems.RelePowerSupply.ToString(), GetFunctionItem_RelePowerSupply(_function));
            _function.FunctionItems.Add(FItems.FeedbackSignals.ToString(), GetFunctionItem_FeedbackSignals(_function));

            // Presence, day/night and corridor items are built by their own helpers.
            // UpdateSmartLightInfo later reads the consumed counts of RoomPresence and
            // DayNightSignals.
            _function.FunctionItems.Add(FItems.RoomPresence.ToString(), GetFunctionItem_RoomPresence(_function));
            _function.FunctionItems.Add(FItems.DayNightSignals.ToString(), GetFunctionItem_DayNightSignals(_function));
            _function.FunctionItems.Add(FItems.CorridorLight.ToString(), GetFunctionItem_CorridorLight(_function));

            // The two output zones and GroupAdjustment come from one helper and differ only in
            // FItems id and element family. Their accepted modalities are filled later by
            // UpdateAllStepsByWorkMode.
            _function.FunctionItems.Add(FItems.OutputZone1.ToString(),
                GetFunctionItem_OutputsZone(_function, FItems.OutputZone1,
                    ElementFamilies.FunctionItem__Signals__Dimmer__OutZone1));

            _function.FunctionItems.Add(FItems.OutputZone2.ToString(),
                GetFunctionItem_OutputsZone(_function, FItems.OutputZone2,
                    ElementFamilies.FunctionItem__Signals__Dimmer__OutZone2));

            _function.FunctionItems.Add(FItems.GroupAdjustment.ToString(),
               GetFunctionItem_OutputsZone(_function, FItems.GroupAdjustment,
                   ElementFamilies.FunctionItem__Signals__Dimmer__GroupAdjustment));

            // Sequence A and B start/stop items are configured alike by separate helpers.
            _function.FunctionItems.Add(FItems.SequenceAStartStopSignals.ToString(),
                GetFunctionItem_SequenceAStartStopSignals(_function));

            _function.FunctionItems.Add(FItems.SequenceBStartStopSignals.ToString(),
                GetFunctionItem_SequenceBStartStopSignals(_function));
           
            _function.FunctionItems.Add(FItems.MasterGlassSwitchInterface.ToString(), GetFunctionItem_MasterGlassSwitchInterface(_function));
            _function.FunctionItems.Add(FItems.Functions.ToString(), GetFunctionItem_Functions(_function));

            // The recovery item is built with only the function and its FItems value, so the
            // helper's other parameters keep their defaults.
            _function.FunctionItems.Add(FItems.RecoverySignal.ToString(),
                GetFunctionItem_RecoverySignal(_function, FItems.RecoverySignal));

            //function item auto disable delay
            var fiDisableAutomation = GetFunctionItem_DisableAutomationV2(_function, (int)FItems.DisableAutomation, FItems.DisableAutomation.ToString(), ModelLabels.DisableTimeoutMin.Localize());
            _function.FunctionItems.Add(FItems.DisableAutomation.ToString(), fiDisableAutomation);


            // Passing fiDisableAutomation links each override item as a slave of the
            // DisableAutomation item, in both directions.
            _function.FunctionItems.Add(FItems.ForceOutputFullyOn.ToString(),
                GetFunctionItem_ForceOutputFullyOn(_function, fiDisableAutomation));
            _function.FunctionItems.Add(FItems.ForceOutputFullyOff.ToString(),
                GetFunctionItem_ForceOutputFullyOff(_function, fiDisableAutomation));

            #endregion FunctionItems

            // SetupParameter runs last because it needs RawFunction.UId, which comes from the
            // _function assigned at the start.
            SetupParameter();
        }

        /// <summary>
        /// Function item used to accept signals that represent commands as key. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_SignalCommands(IFunction f)
        {     
            
            #region Function item

            // SignalCommands accepts 0 to 100 input command signals: push buttons, buttons,
            // switches, predefined digital function states and scheduler-level states.
            FunctionItemSignal fiInput = new FunctionItemSignal(
                f, (byte) FItems.SignalCommands, FItems.SignalCommands.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Command,
                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 100
                }
            };

            #region Criteria

            fiInput.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fiInput.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button, false);
            fiInput.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false);
            fiInput.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            fiInput.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level, false);


            // Dimmer and Temdis interfaces, temperature data and car-park counters go on the
            // exclusion list for this item.
            fiInput.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fiInput.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fiInput.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            

            fiInput.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            #endregion criteria

            #region ColorCode

            // Three root modalities are registered, and the direction is fixed to Input after the
            // criteria have been added.
            fiInput.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            fiInput.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fiInput.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            fiInput.SignalsToFilter.Direction = SignalDirections.Input;

            #endregion ColorCode

            #region Options individually

            // Push buttons and buttons get the push-style command option. Signals under the
            // In_Real_Digital, Status_Fx_Predefined and Diagnostic_Fx_Predefined_Digital roots get
            // the switch-style option. Both kinds also carry Signal_Inverted, and the command
            // options are built with this function.
            fiInput.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            fiInput.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiInput.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalCommandsPush, f));

            fiInput.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            fiInput.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiInput.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalCommandsPush, f));

            #endregion Options individually

            #region Options by root

            // Root-level lists hold the switch-style option, so plain digital inputs and function
            // states are configured as switches.
            fiInput.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fiInput.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiInput.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalCommandsSwitch, f));

            fiInput.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            fiInput.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiInput.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalCommandsSwitch, f));

            fiInput.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fiInput.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiInput.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalCommandsSwitch, f));

            #endregion Options by root

            #endregion Function item

            return fiInput;
        }

        /// <summary>
        /// Function item used to accept output signals that will control artificial light and will be called consumed signals. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_ControllerOutput(IFunction f)
        {
            #region Signal to filter

            // ControllerOutput sets only limits, direction and function id here; no criteria are
            // added. Its accepted modalities come from UpdateAllStepsByWorkMode, and
            // LoadDali8ParameterFromSignalProperties reads its consumed signals.
            FunctionItemSignal fiOutputs = new FunctionItemSignal(
                f, (byte) FItems.ControllerOutput, FItems.ControllerOutput.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Dimmer__Out,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 100,
                    MinNumOfSignals = 1,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId
                }
            };

            #endregion Signal to filter

            return fiOutputs;
        }

        /// <summary>
        /// Function item used to accept on/off signals that will power up A/B or both zones. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_RelePowerSupply(IFunction f)
        {
            #region Signal to filter

            // Up to 64 optional digital outputs, with ExcludeUsedOutputs set on the filter.
            FunctionItemSignal fiOutputs = new FunctionItemSignal(
                f, (byte) FItems.RelePowerSupply, FItems.RelePowerSupply.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_RelePowerSupply,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 64,
                    MinNumOfSignals = 0,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    ExcludeUsedOutputs = true
                }
            };

            #endregion Signal to filter

            #region Adding signals

            // Relay and three LED output kinds are accepted, under the Out_Real_Digital root,
            // while the car-park predown display output is excluded.
            fiOutputs.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele, false);
            fiOutputs.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led, false);
            fiOutputs.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White, false);
            fiOutputs.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue, false);

            fiOutputs.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);

            fiOutputs.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            #endregion Adding signals

            #region Options by signal

            // Every output under the Out_Real_Digital root is offered only the inverted option.
            fiOutputs.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            fiOutputs.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            #endregion Options by signal

            return fiOutputs;
        }

        /// <summary>
        /// Function item used to accept Lux signals that will be sampled when off to reproduce the same behaviour. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_RoomLuxSensor(IFunction f)
        {
            #region Signal to filter

            // One to 50 lux inputs. UpdateSmartLightInfo sets IsVirtualOff as soon as this item
            // has any consumed signal.
            FunctionItemSignal fiLuxSensor = new FunctionItemSignal(
                f, (byte) FItems.RoomLuxSensor, FItems.RoomLuxSensor.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Analogue_Input_Luxmeter,
                SignalsToFilter =
                {
                    Direction = SignalDirections.Input,
                    FunctionId = f.UId,
                    MaxNumOfSignals = 50,
                    MinNumOfSignals = 1
                }
            };

            #endregion Signal to filter

            #region Adding signals

            // Lux inputs plus analogue inputs, predefined analogue function states and analogue
            // diagnostics are accepted; temperature data and car-park counters are excluded.
            fiLuxSensor.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue_Lux, false);
            fiLuxSensor.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue);
            fiLuxSensor.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Analogue);
            fiLuxSensor.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Analogue);

            fiLuxSensor.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);

            fiLuxSensor.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            
            #endregion Adding signals

            #region Options by signal

            // Each accepted modality and root gets an empty option list, so lux sources are linked
            // without extra options.
            fiLuxSensor.OptionsByMode.Add(SignalModalities.In_Real_Analogue_Lux, new List<Option>());
            fiLuxSensor.OptionsByMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());
            fiLuxSensor.OptionsByMode.Add(SignalModalities.Status_Fx_Predefined_Analogue, new List<Option>());
            fiLuxSensor.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());

            #endregion Options by signal

            return fiLuxSensor;
        }

        /// <summary>
        /// Function item used to accept on/off signals that will be used as feedback. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_FeedbackSignals(IFunction f)
        {
            #region Signal to filter

            // Accepts the same digital output modalities as RelePowerSupply, but up to 100, none
            // required.
            FunctionItemSignal fiFeedbackSignal = new FunctionItemSignal(
                f, (byte) FItems.FeedbackSignals, FItems.FeedbackSignals.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Feedbacks,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 100,
                    MinNumOfSignals = 0,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    ExcludeUsedOutputs = true
                }
            };

            #endregion Signal to filter

            #region Adding signals

            fiFeedbackSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led, false);
            fiFeedbackSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White, false);
            fiFeedbackSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue, false);
            fiFeedbackSignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele, false);

            fiFeedbackSignal.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);

            fiFeedbackSignal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            fiFeedbackSignal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            #endregion Adding signals

            #region Options by signal

            // Feedback outputs under the Out_Real_Digital root can be inverted.
            fiFeedbackSignal.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            fiFeedbackSignal.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            #endregion Options by signal

            return fiFeedbackSignal;
        }

        /// <summary>
        /// Function item used to accept analogue signals that will be sampled to adjust artificial light. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_DayNightSignals(IFunction f)
        {
            #region Signal to filter

            // Configured like RoomLuxSensor, with the same family and modalities, except that no
            // signal is required. UpdateSmartLightInfo sets IsDayNight from its consumed count.
            FunctionItemSignal fiDayNight = new FunctionItemSignal(
                f, (byte) FItems.DayNightSignals, FItems.DayNightSignals.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Analogue_Input_Luxmeter,
                SignalsToFilter =
                {
                    Direction = SignalDirections.Input,
                    FunctionId = f.UId,
                    MaxNumOfSignals = 50,
                    MinNumOfSignals = 0
                }
            };

            #endregion Signal to filter

            #region Adding signals

            fiDayNight.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue_Lux, false);
            fiDayNight.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue);
            fiDayNight.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Analogue);
            fiDayNight.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Analogue);

            fiDayNight.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);

            fiDayNight.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            #endregion Adding signals

            #region Options by signal

            fiDayNight.OptionsByMode.Add(SignalModalities.In_Real_Analogue_Lux, new List<Option>());
            fiDayNight.OptionsByMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());
            fiDayNight.OptionsByMode.Add(SignalModalities.Status_Fx_Predefined_Analogue, new List<Option>());
            fiDayNight.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());

            #endregion Options by signal

            return fiDayNight;
        }

        /// <summary>
        /// Function item used to accept on/off signals that will power up zones DALI or not DALI. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_OutputsZone(IFunction f, FItems fiEnum, ElementFamilies fiFamily)
        {
            #region Signal to filter

            // This builder casts the FItems value to int while most others cast to byte; for the
            // nineteen members, 0 to 18, both give the same id. UpdateSmartLightInfo sets IsSlave1
            // and IsSlave2 from the consumed counts of the two zone items.
            FunctionItemSignal fiZone = new FunctionItemSignal(
                f, (int)fiEnum, fiEnum.ToString())
            {
                Family = fiFamily,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 100,
                    MinNumOfSignals = 1,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                }
            };

            #endregion Signal to filter

            return fiZone;
        }

        /// <summary>
        /// Function item used to MasterGlassSwitchInterface on/off signals that will control artificial light when are on pressed. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_MasterGlassSwitchInterface(IFunction f)
        {
            #region Signal to filter

            // Up to 10 optional inputs with ShowOnlySpecifyModalities, ExcludeUsedSignals and
            // single-subnet results set on the filter.
            FunctionItemSignal fiMasterGlassInterface = new FunctionItemSignal(
                f, (byte)FItems.MasterGlassSwitchInterface, FItems.MasterGlassSwitchInterface.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_GlassSwitchInterface_Command,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 10,
                    MinNumOfSignals = 0,
                    Direction = SignalDirections.Input,
                    FunctionId = f.UId,
                    AllowMutipleSubnetResult = false,
                    ShowOnlySpecifyModalities = true,
                    ExcludeUsedSignals = true,
                }
            };

            #endregion Signal to filter

            #region Adding signals

            // Only the dimmer interface modality is listed as a criterion, and the Temdis
            // interface is excluded.
            fiMasterGlassInterface.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Dimmer_Interface, false);

            fiMasterGlassInterface.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Temdis_Interface);

            #endregion Adding signals

            #region Options by signal

            fiMasterGlassInterface.OptionsByMode.Add(SignalModalities.In_Real_Digital_Dimmer_Interface, new List<Option>());

            #endregion Options by signal

            // Two further exclusions are added to the filter after the options map; filter and
            // options are separate objects, so this order has no effect on either.
            fiMasterGlassInterface.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);

            fiMasterGlassInterface.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            

            return fiMasterGlassInterface;
        }

        /// <summary>
        /// Function item used to Function on/off signals that will control artificial light when are on pressed. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_Functions(IFunction f)
        {
            #region Signal to filter

            // Accepts up to 20 optional signals from whole families: digital and analogue inputs,
            // function states and digital or analogue diagnostics, each criterion passed true.
            FunctionItemSignal fiFunction = new FunctionItemSignal(
                f, (byte)FItems.Functions, FItems.Functions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Functions,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 20,
                    MinNumOfSignals = 0,
                    Direction = SignalDirections.Input,
                    FunctionId = f.UId,
                }
            };

            #endregion Signal to filter

            #region Adding signals

            fiFunction.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital, true);
            fiFunction.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue, true);
            fiFunction.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx, true);
            fiFunction.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);
            fiFunction.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Analogue, true);
           
            #endregion Adding signals

            #region exlcude modalities           

            // Roller blind states and scheduler tilting and level states are excluded from this
            // item.
            fiFunction.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Rollerblind);

            fiFunction.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Rollerblind_NoTilt);

            fiFunction.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);

            fiFunction.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
                        
            #endregion

            #region Options

            // Each root receives the Signal_LightDaliSignalFunctions option built for this
            // function.
            fiFunction.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fiFunction.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalFunctions, f));


            fiFunction.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fiFunction.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalFunctions, f));

            fiFunction.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());
            fiFunction.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Analogue].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalFunctions, f));

            fiFunction.OptionsByRootMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());
            fiFunction.OptionsByRootMode[SignalModalities.In_Real_Analogue].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalFunctions, f));

            fiFunction.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            fiFunction.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalFunctions, f));


            #endregion Options by signal

            return fiFunction;
        }

        /// <summary>
        /// Function item used to accept on/off signals that will enable over-high level signals. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_ForceOutputFullyOn(IFunction f, FunctionItem fiMaster)
        {
            #region Signal to filter

            // The filter limits are set after construction rather than in the initializer. When a
            // master is given, the two items are linked both ways: MasterItem points to the
            // master, and the master's SlaveItems gains this item.
            FunctionItemSignal fiTurnFullyOn = new FunctionItemSignal(
                f, (byte)FItems.ForceOutputFullyOn, FItems.ForceOutputFullyOn.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__OverrideHigh,
            };
            

            #region Configure linkting
            fiTurnFullyOn.SignalsToFilter.MinNumOfSignals = 0;
            fiTurnFullyOn.SignalsToFilter.MaxNumOfSignals = 10;
            fiTurnFullyOn.SignalsToFilter.Direction = SignalDirections.Input;

            // With a null master the item stays unlinked.
            if (fiMaster != null)
            {
                fiTurnFullyOn.MasterItem = fiMaster;
                fiMaster.SlaveItems.Add(fiTurnFullyOn);
            }

            #endregion Configure linkting

            #endregion Signal to filter

            #region Adding signals

            // Push buttons, switches, predefined digital states, scheduler-level states and
            // digital diagnostics can force the output on.
            fiTurnFullyOn.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fiTurnFullyOn.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false);
            fiTurnFullyOn.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            fiTurnFullyOn.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level, false);
            fiTurnFullyOn.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);

            fiTurnFullyOn.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);

            fiTurnFullyOn.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fiTurnFullyOn.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            
            fiTurnFullyOn.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);

            fiTurnFullyOn.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            
            #endregion Adding signals

            #region Options by signal

            // Each of the three roots carries only the inverted option.
            fiTurnFullyOn.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            fiTurnFullyOn.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fiTurnFullyOn.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fiTurnFullyOn.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fiTurnFullyOn.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fiTurnFullyOn.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            #endregion Options by signal

            return fiTurnFullyOn;
        }

        /// <summary>
        /// Function item used to accept on/off signals that will enable over-low level signals. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_ForceOutputFullyOff(IFunction f, FunctionItem fiMaster)
        {
            #region Signal to filter

            // Mirrors ForceOutputFullyOn with a different id and family. Linking comes before the
            // limits here, the reverse of ForceOutputFullyOn; the steps touch different
            // properties, so the result is the same.
            FunctionItemSignal fiTurnFullyOff = new FunctionItemSignal(
                f, (byte)FItems.ForceOutputFullyOff, FItems.ForceOutputFullyOff.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__OverrideLow,
            };
            #region Configure linkting
            if (fiMaster != null)
            {
                fiTurnFullyOff.MasterItem = fiMaster;
                fiMaster.SlaveItems.Add(fiTurnFullyOff);
            }

            fiTurnFullyOff.SignalsToFilter.MinNumOfSignals = 0;
            fiTurnFullyOff.SignalsToFilter.MaxNumOfSignals = 10;
            fiTurnFullyOff.SignalsToFilter.Direction = SignalDirections.Input;
            #endregion Configure linkting
            #endregion Signal to filter

            #region Adding signals

            // Same criteria, roots and exclusions as ForceOutputFullyOn.
            fiTurnFullyOff.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fiTurnFullyOff.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false);
            fiTurnFullyOff.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            fiTurnFullyOff.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level, false);
            fiTurnFullyOff.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);

            fiTurnFullyOff.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);

            fiTurnFullyOff.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fiTurnFullyOff.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fiTurnFullyOff.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);

            fiTurnFullyOff.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            #endregion Adding signals

            #region Options by signal

            fiTurnFullyOff.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            fiTurnFullyOff.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fiTurnFullyOff.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fiTurnFullyOff.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fiTurnFullyOff.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fiTurnFullyOff.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            #endregion Options by signal

            return fiTurnFullyOff;
        }

        /// <summary>
        /// Function item used to accept on/off RoomPresence signals that will power up zones DALI or not DALI. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_RoomPresence(IFunction f)
        {
            #region Signal to filter

            // Up to 50 optional presence inputs: PIR inputs, switches, push buttons, and digital
            // function or diagnostic states. UpdateSmartLightInfo sets IsRoomPre when any are
            // consumed.
            FunctionItemSignal fiRoomPresence = new FunctionItemSignal(
                f, (byte) FItems.RoomPresence, FItems.RoomPresence.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Function_RoomPresence,
                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 50
                }
            };

            #endregion Signal to filter

            #region Adding signals

            fiRoomPresence.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir, true);
            fiRoomPresence.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir_Dupline, true);
            fiRoomPresence.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false);
            fiRoomPresence.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fiRoomPresence.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            fiRoomPresence.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);

            
            // Interface, temperature data and car-park counter modalities are excluded, and
            // In_Real_Digital is the root.
            fiRoomPresence.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fiRoomPresence.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fiRoomPresence.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fiRoomPresence.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Carpark_Counter);

            fiRoomPresence.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);

            #endregion Adding signals

            #region Options by signal

            // The PIR root and the movement, presence and Dupline PIR modes carry only the
            // inverted option, as do the digital, function state and diagnostic roots below.
            fiRoomPresence.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_Pir, new List<Option>());
            fiRoomPresence.OptionsByRootMode[SignalModalities.In_Real_Digital_Pir].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fiRoomPresence.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir_Movment, new List<Option>());
            fiRoomPresence.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir_Presence, new List<Option>());
            fiRoomPresence.OptionsByMode[SignalModalities.In_Real_Digital_Pir_Presence].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiRoomPresence.OptionsByMode[SignalModalities.In_Real_Digital_Pir_Movment].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fiRoomPresence.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir_Dupline, new List<Option>());
            fiRoomPresence.OptionsByMode[SignalModalities.In_Real_Digital_Pir_Dupline].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fiRoomPresence.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fiRoomPresence.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


            fiRoomPresence.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital, new List<Option>());
            fiRoomPresence.OptionsByRootMode[SignalModalities.Status_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fiRoomPresence.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fiRoomPresence.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            #endregion Options by signal

            return fiRoomPresence;
        }

        /// <summary>
        /// Function item used to accept Lux signals that will be sampled when off to reproduce the same behaviour. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_CorridorLight(IFunction f)
        {
            #region Signal to filter

            // Accepts up to 50 optional lux-related function state signals, with Status_Fx and the
            // two diagnostic families as broader criteria passed true.
            FunctionItemSignal fiCorridorLight = new FunctionItemSignal(
                f, (byte) FItems.CorridorLight, FItems.CorridorLight.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_CorridorLight,
                SignalsToFilter =
                {
                    Direction = SignalDirections.Input,
                    FunctionId = f.UId,
                    MaxNumOfSignals = 50,
                    MinNumOfSignals = 0
                }
            };

            #endregion Signal to filter

            #region Adding signals
            fiCorridorLight.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant, false);
            fiCorridorLight.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer, false);
            fiCorridorLight.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux, false);

            fiCorridorLight.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx, true);
            
            fiCorridorLight.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);
            fiCorridorLight.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Analogue, true);

            #endregion Adding signals

            #region Options by signal
            
            // The three root lists are added empty, so corridor sources are linked without extra
            // options.
            fiCorridorLight.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());

            fiCorridorLight.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());

            fiCorridorLight.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());

            #endregion Options by signal

            return fiCorridorLight;

        }

        /// <summary>
        /// Function item used to accept on/off signals that will control artificial light. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_SequenceAStartStopSignals(IFunction f)
        {
            #region Signal to filter

            // Up to 10 optional inputs. Push buttons and buttons get the sequence push option;
            // other digital inputs, Status_Fx and digital diagnostics get the sequence switch
            // option; all of them also get Signal_Inverted.
            FunctionItemSignal fiDimmerST8S = new FunctionItemSignal(
                f, (byte) FItems.SequenceAStartStopSignals, FItems.SequenceAStartStopSignals.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Sequence_DimmerForDaliA,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 10,
                    MinNumOfSignals = 0
                }
            };

            #endregion Signal to filter

            #region Adding signals

            fiDimmerST8S.SignalsToFilter.Direction = null;
            fiDimmerST8S.SignalsToFilter.FunctionId = f.UId;
            fiDimmerST8S.SignalsToFilter.Direction = SignalDirections.Input;
            fiDimmerST8S.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fiDimmerST8S.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button, false);
            fiDimmerST8S.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
            fiDimmerST8S.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            fiDimmerST8S.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            
            // Interface, temperature data and car-park counter modalities are excluded, as in the
            // command items.
            fiDimmerST8S.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fiDimmerST8S.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fiDimmerST8S.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fiDimmerST8S.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Carpark_Counter);

            #endregion Adding signals

            #region Options by signal

            // The In_Real_Digital root list is created empty here and filled at the end of the
            // region.
            fiDimmerST8S.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fiDimmerST8S.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            fiDimmerST8S.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiDimmerST8S.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalSequenceSwitch));

            fiDimmerST8S.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fiDimmerST8S.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiDimmerST8S.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalSequenceSwitch));

            fiDimmerST8S.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            fiDimmerST8S.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiDimmerST8S.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalSequencePush));

            fiDimmerST8S.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            fiDimmerST8S.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiDimmerST8S.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalSequencePush));

            fiDimmerST8S.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiDimmerST8S.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalSequenceSwitch));

            #endregion Options by signal

            return fiDimmerST8S;
        }

        /// <summary>
        /// Function item used to accept on/off signals that will control artificial light. Part of the core smart light module functionality.
        /// </summary>
        /// <param name="f">The function for which this item will be created.</param>
        /// <returns></returns>
        private static FunctionItem GetFunctionItem_SequenceBStartStopSignals(IFunction f)
        {
            #region Signal to filter

            // Built the same way as sequence A, differing only in FItems id and element family. A
            // change to the accepted signals or options of one is not reflected in the other.
            FunctionItemSignal fiDimmerTurboDali = new FunctionItemSignal(
                f, (byte) FItems.SequenceBStartStopSignals, FItems.SequenceBStartStopSignals.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Sequence_DimmerForDaliB,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 10,
                    MinNumOfSignals = 0
                }
            };

            #endregion Signal to filter

            #region Adding signals

            fiDimmerTurboDali.SignalsToFilter.Direction = null;
            fiDimmerTurboDali.SignalsToFilter.FunctionId = f.UId;
            fiDimmerTurboDali.SignalsToFilter.Direction = SignalDirections.Input;
            fiDimmerTurboDali.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fiDimmerTurboDali.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button, false);
            fiDimmerTurboDali.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
            fiDimmerTurboDali.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            fiDimmerTurboDali.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
           
            fiDimmerTurboDali.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fiDimmerTurboDali.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fiDimmerTurboDali.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fiDimmerTurboDali.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Carpark_Counter);

            #endregion Adding signals

            #region Options by signal

            // Options follow the same pattern as sequence A: push options for push buttons and
            // buttons, switch options for roots, each with Signal_Inverted.
            fiDimmerTurboDali.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fiDimmerTurboDali.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            fiDimmerTurboDali.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiDimmerTurboDali.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalSequenceSwitch));

            fiDimmerTurboDali.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fiDimmerTurboDali.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiDimmerTurboDali.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalSequenceSwitch));



            fiDimmerTurboDali.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            fiDimmerTurboDali.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiDimmerTurboDali.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalSequencePush));
            fiDimmerTurboDali.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            fiDimmerTurboDali.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiDimmerTurboDali.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalSequencePush));
            fiDimmerTurboDali.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
               FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            fiDimmerTurboDali.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalSequenceSwitch));
           
            #endregion Options by signal

            return fiDimmerTurboDali;
        }

        private static FunctionItem GetFunctionItem_RecoverySignal(Function f, FItems fItem, FunctionItem master = null, int minNumOfSig = 0, int maxNumOfSig = 50)
        {
            #region Signal to filter

            // Accepts up to 20 optional digital inputs and predefined digital or scheduler-level
            // states, with the same exclusions as the other command items.
            FunctionItemSignal fiRecoverySignal = new FunctionItemSignal(
                f, (int)fItem, fItem.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__RecoverySignal,
                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 20
                }
            };

            #endregion Signal to filter

            #region Adding Signals

            fiRecoverySignal.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false);
            fiRecoverySignal.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            fiRecoverySignal.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button, false);
            fiRecoverySignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            fiRecoverySignal.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level, false);


            fiRecoverySignal.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Dimmer_Interface);
            fiRecoverySignal.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Temdis_Interface);
            fiRecoverySignal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fiRecoverySignal.SignalsToFilter.AddToModalitiesExclusionList(
                SignalModalities.In_Real_Digital_Carpark_Counter);

            #endregion Adding Signals

            #region ColorCode

            // Three roots are registered and the direction is set to Input.
            fiRecoverySignal.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            fiRecoverySignal.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fiRecoverySignal.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            fiRecoverySignal.SignalsToFilter.Direction = SignalDirections.Input;

            #endregion ColorCode

            #region Options individually

            fiRecoverySignal.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            // Options here come from FactoryOption with a null function and are downcast to the
            // light group option types. Each mode gets its own instance with IsActionVisible
            // turned off, so no option object is shared between lists.
            OptionLightGroupPushCommandFxConsumedMode optLGPC =
                FactoryOption.GetOption(OptionFamilies.Signal_LightGroupPushWorkMode, null) as
                    OptionLightGroupPushCommandFxConsumedMode;
            optLGPC.IsActionVisible = false;
            fiRecoverySignal.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(optLGPC);


            fiRecoverySignal.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            OptionLightGroupPushCommandFxConsumedMode optLGPCb =
                FactoryOption.GetOption(OptionFamilies.Signal_LightGroupPushWorkMode, null) as
                    OptionLightGroupPushCommandFxConsumedMode;
            optLGPCb.IsActionVisible = false;
            fiRecoverySignal.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(optLGPCb);

            #endregion Options individually

            #region Options by root

            fiRecoverySignal.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            // The switch-type option goes to the In_Real_Digital, Status_Fx_Predefined and
            // Diagnostic_Fx_Predefined_Digital roots, and the push-type option to push buttons and
            // buttons, the same split SignalCommands uses.
            OptionLightGroupSwitchCommandFxConsumedMode optSC =
                FactoryOption.GetOption(OptionFamilies.Signal_LightGroupSwitchWorkMode, null) as
                    OptionLightGroupSwitchCommandFxConsumedMode;
            optSC.IsActionVisible = false;
            fiRecoverySignal.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(optSC);


            fiRecoverySignal.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            OptionLightGroupSwitchCommandFxConsumedMode optsfp =
                FactoryOption.GetOption(OptionFamilies.Signal_LightGroupSwitchWorkMode, null) as
                    OptionLightGroupSwitchCommandFxConsumedMode;
            optsfp.IsActionVisible = false;
            fiRecoverySignal.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(optsfp);

            fiRecoverySignal.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital,
                new List<Option>());
            OptionLightGroupSwitchCommandFxConsumedMode optdfpd =
                FactoryOption.GetOption(OptionFamilies.Signal_LightGroupSwitchWorkMode, null) as
                    OptionLightGroupSwitchCommandFxConsumedMode;
            optdfpd.IsActionVisible = false;
            fiRecoverySignal.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(optdfpd);

            #endregion Options by root

            return fiRecoverySignal;
        }

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal SignalCommands => this._function.FunctionItems[FItems.SignalCommands.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal ControllerOutput => this._function.FunctionItems[FItems.ControllerOutput.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal RoomLuxSensor => this._function.FunctionItems[FItems.RoomLuxSensor.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal FeedbackSignals => this._function.FunctionItems[FItems.FeedbackSignals.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal RoomPresence => this._function.FunctionItems[FItems.RoomPresence.ToString()] as FunctionItemSignal;
        
        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal DayNightSignals => this._function.FunctionItems[FItems.DayNightSignals.ToString()] as FunctionItemSignal;
        
        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal RelePowerSupply => this._function.FunctionItems[FItems.RelePowerSupply.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal CorridorLight => this._function.FunctionItems[FItems.CorridorLight.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal Functions => this._function.FunctionItems[FItems.Functions.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal SequenceAStartStopSignals => this._function.FunctionItems[FItems.SequenceAStartStopSignals.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal SequenceBStartStopSignals => this._function.FunctionItems[FItems.SequenceBStartStopSignals.ToString()] as FunctionItemSignal;
      
        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal MasterGlassSwitchInterface => this._function.FunctionItems[FItems.MasterGlassSwitchInterface.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal RecoverySignal => this._function.FunctionItems[FItems.RecoverySignal.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal DisableAutomation => this._function.FunctionItems[FItems.DisableAutomation.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal ForceOutputFullyOn => this._function.FunctionItems[FItems.ForceOutputFullyOn.ToString()] as FunctionItemSignal;
        
        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal ForceOutputFullyOff => this._function.FunctionItems[FItems.ForceOutputFullyOff.ToString()] as FunctionItemSignal;
        
        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal OutputZone1 => this._function.FunctionItems[FItems.OutputZone1.ToString()] as FunctionItemSignal;
      
        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal OutputZone2 => this._function.FunctionItems[FItems.OutputZone2.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Core smart light module functionality.
        /// </summary>
        public FunctionItemSignal GroupAdjustment => this._function.FunctionItems[FItems.GroupAdjustment.ToString()] as FunctionItemSignal;

        #endregion Public Methods


        /// <summary>
        /// Returns the first diagnostic signal, which OnSetupFunction adds as the output level.
        /// Reordering the diagnostic adds would change what this returns.
        /// </summary>
        public ISignal DiagnosticAnalogueDimmerOutputLevel => this._function.ProvidedSignals[SignalDirections.Diagnostic][0];

        #region Private Methods

        /// <summary>
        /// Registers every option FnSmartLightOptionHelper builds for this function's UId with the
        /// OptionManager singleton. The accessors below read them back by the same UId and their
        /// key strings.
        /// </summary>
        private void SetupParameter()
        {
            foreach (var option in FnSmartLightOptionHelper.GetOptions(this.RawFunction.UId, UniqueIdentifierHelper.GetInstance()))
            {
               OptionManager.Instance.Add(option);
            }
        }

        /// <summary>
        /// All option accessors follow one pattern: look up by RawFunction.UId and a fixed key,
        /// then cast with as, which gives null when the stored option is of another type. They are
        /// evaluated on each read and hold no cached value.
        /// </summary>
        public SmartLightStatus Status => OptionManager.Instance.Get(RawFunction.UId, "SmartLightStatus") as SmartLightStatus;

        public SmartLightInfo SmartLightInfo =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightInfo") as SmartLightInfo;

        public FunctionOptionInt SmartLightPrintf =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightPrintf") as FunctionOptionInt;

        /// <summary>
        /// S1Action to S5Action use the keys SmartLightS1Action to SmartLightS5Action.
        /// </summary>
        public SmartLightAction S1Action =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightS1Action") as SmartLightAction;

        public SmartLightAction S2Action =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightS2Action") as SmartLightAction;

        public SmartLightAction S3Action =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightS3Action") as SmartLightAction;

        public SmartLightAction S4Action =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightS4Action") as SmartLightAction;

        public SmartLightAction S5Action =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightS5Action") as SmartLightAction;

        /// <summary>
        /// The energy save timer and its two actions, A and B, are read as separate options.
        /// </summary>
        public FunctionOptionInt EnergySaveTimer =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightEnergySaveTimer") as FunctionOptionInt;

        public SmartLightAction EnergySaveTimerActionA =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightEnergySaveActionA") as SmartLightAction;

        public SmartLightAction EnergySaveTimerActionB =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightEnergySaveActionB") as SmartLightAction;

        /// <summary>
        /// Returns the Content of the work mode option rather than the option itself;
        /// UpdateSmartLightInfo compares its Value against SmartLightWorkModes.
        /// </summary>
        public AssetEnum<SmartLightWorkModes> WorkMode =>
            ((OptionManager.Instance.Get(this.RawFunction.UId, "SmartLightWorkMode")) as FunctionOptionEnum<SmartLightWorkModes>).Content;

        public FunctionOptionInt SmartLightRampTime =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightRampTime") as FunctionOptionInt;

        /// <summary>
        /// RLC, LED1 to LED5 and Advanced are separate boolean load type options.
        /// </summary>
        public FunctionOptionBool SmartLightLoadTypeRLC =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLoadTypeRLC") as FunctionOptionBool;

        public FunctionOptionBool SmartLightLoadTypeLED1 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLoadTypeLED1") as FunctionOptionBool;

        public FunctionOptionBool SmartLightLoadTypeLED2 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLoadTypeLED2") as FunctionOptionBool;

        public FunctionOptionBool SmartLightLoadTypeLED3 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLoadTypeLED3") as FunctionOptionBool;

        public FunctionOptionBool SmartLightLoadTypeLED4 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLoadTypeLED4") as FunctionOptionBool;

        public FunctionOptionBool SmartLightLoadTypeLED5 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLoadTypeLED5") as FunctionOptionBool;

        public FunctionOptionBool SmartLightLoadTypeAdvanced =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLoadTypeAdvanced") as FunctionOptionBool;

        /// <summary>
        /// Angle type and dimming curve are integer options, and custom points a string option.
        /// </summary>
        public FunctionOptionInt SmartLightSelectedAngleType =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSelectedAngleType") as FunctionOptionInt;

        public FunctionOptionInt SmartLightSelectedDimmingCurve =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSelectedDimmingCurve") as FunctionOptionInt;

        public FunctionOptionString SmartLightCustomPoints =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightCustomPoints") as FunctionOptionString;

        public FunctionOptionBool SmartLightDisableHWProtection =>
             OptionManager.Instance.Get(RawFunction.UId, "SmartLightDisableHWProtection") as FunctionOptionBool;

        public FunctionOptionBool SmartLightDimPermitsSaveScene =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDimPermitsSaveScene") as FunctionOptionBool;

        public FunctionOptionBool SmartLightDimPermitsChangeScene =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDimPermitsChangeScene") as FunctionOptionBool;

        /// <summary>
        /// Soft start and soft stop each have five integer options, S1 to S5, matching the five
        /// action slots above by number.
        /// </summary>
        public FunctionOptionInt SmartLightSoftStartS1 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSoftStartS1") as FunctionOptionInt;

        public FunctionOptionInt SmartLightSoftStartS2 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSoftStartS2") as FunctionOptionInt;

        public FunctionOptionInt SmartLightSoftStartS3 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSoftStartS3") as FunctionOptionInt;

        public FunctionOptionInt SmartLightSoftStartS4 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSoftStartS4") as FunctionOptionInt;

        public FunctionOptionInt SmartLightSoftStartS5 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSoftStartS5") as FunctionOptionInt;

        public FunctionOptionInt SmartLightSoftStopS1 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSoftStopS1") as FunctionOptionInt;

        public FunctionOptionInt SmartLightSoftStopS2 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSoftStopS2") as FunctionOptionInt;

        public FunctionOptionInt SmartLightSoftStopS3 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSoftStopS3") as FunctionOptionInt;

        public FunctionOptionInt SmartLightSoftStopS4 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSoftStopS4") as FunctionOptionInt;

        public FunctionOptionInt SmartLightSoftStopS5 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSoftStopS5") as FunctionOptionInt;

        /// <summary>
        /// Relative maximum and minimum, power-on level and DALI failure level are integer options.
        /// </summary>
        public FunctionOptionInt SmartLightRelativeMax =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightRelativeMax") as FunctionOptionInt;

        public FunctionOptionInt SmartLightRelativeMin =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightRelativeMin") as FunctionOptionInt;

        public FunctionOptionInt SmartLightPowerOnLevel =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightPowerOnLevel") as FunctionOptionInt;

        public FunctionOptionInt SmartLightFailDaliLevel =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightFailDaliLevel") as FunctionOptionInt;

        /// <summary>
        /// Five Dali8 limit options follow, for the same five quantities Dali8Limits carries.
        /// </summary>
        public FunctionOptionInt SmartLightDali8LowestLevel =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDali8LowestLevel") as FunctionOptionInt;

        public FunctionOptionInt SmartLightDali8HighestLevel =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDali8HighestLevel") as FunctionOptionInt;

        public FunctionOptionInt SmartLightDali8LowestTc =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDali8LowestTc") as FunctionOptionInt;

        public FunctionOptionInt SmartLightDali8HighestTc =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDali8HighestTc") as FunctionOptionInt;

        public FunctionOptionInt SmartLightDali8FadeRate =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDali8FadeRate") as FunctionOptionInt;

        /// <summary>
        /// Five boolean flags, one per Dali8 limit option above, under keys ending in FromSignal.
        /// </summary>
        public FunctionOptionBool SmartLightDali8LoadLowestLevelFromSignal =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDali8LoadLowestLevelFromSignal") as FunctionOptionBool;

        public FunctionOptionBool SmartLightDali8LoadHighestLevelFromSignal =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDali8LoadHighestLevelFromSignal") as FunctionOptionBool;

        public FunctionOptionBool SmartLightDali8LoadLowestTcFromSignal =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDali8LoadLowestTcFromSignal") as FunctionOptionBool;

        public FunctionOptionBool SmartLightDali8LoadHighestTcFromSignal =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDali8LoadHighestTcFromSignal") as FunctionOptionBool;

        public FunctionOptionBool SmartLightDali8LoadFadeRateFromSignal =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDali8LoadFadeRateFromSignal") as FunctionOptionBool;

        /// <summary>
        /// Three boolean options for the fail state: always off, always on and with memory.
        /// </summary>
        public FunctionOptionBool SmartLightFailStateAlwaysOff =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightFailStateAlwaysOff") as FunctionOptionBool;

        public FunctionOptionBool SmartLightFailStateAlwaysOn =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightFailStateAlwaysOn") as FunctionOptionBool;

        public FunctionOptionBool SmartLightFailStateWithMemory =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightFailStateWithMemory") as FunctionOptionBool;

        public FunctionOptionBool SmartLightStartFromCalLevel =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightStartFromCalLevel") as FunctionOptionBool;

        /// <summary>
        /// Up and down regulation times and the forced update delta are integer options.
        /// </summary>
        public FunctionOptionInt SmartLightUpRegulationTime =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightUpRegulationTime") as FunctionOptionInt;

        public FunctionOptionInt SmartLightDownRegulationTime =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDownRegulationTime") as FunctionOptionInt;

        public FunctionOptionInt SmartLightForceUpdateDelta =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightForceUpdateDelta") as FunctionOptionInt;

        /// <summary>
        /// Virtual off threshold, hysteresis and on delay are integer options, followed by the room
        /// lux fail state.
        /// </summary>
        public FunctionOptionInt SmartLightVirtualOffThreshold =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightVirtualOffThreshold") as FunctionOptionInt;

        public FunctionOptionInt SmartLightVirtualOffHysteresis =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightVirtualOffHysteresis") as FunctionOptionInt;

        public FunctionOptionInt SmartLightVirtualOffDelayOn =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightVirtualOffDelayOn") as FunctionOptionInt;

        public FunctionOptionInt SmartLightRoomLuxFailState =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightRoomLuxFailState") as FunctionOptionInt;


        public FunctionOptionBool SmartLightDisableDimmerWhenOff =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDisableDimmerWhenOff") as FunctionOptionBool;
        
        public FunctionOptionInt SmartLightDimmerModeTimeout =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDimmerModeTimeout") as FunctionOptionInt;

        public FunctionOptionInt SmartLightManualColourTimeout =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightManualColourTimeout") as FunctionOptionInt;

        /// <summary>
        /// Lux calibration has one double daylight factor plus four references, four measures and
        /// four levels, numbered 1 to 4.
        /// </summary>
        public FunctionOptionDouble SmartLightLuxCalDayLightK =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalDayLightK") as FunctionOptionDouble;

        public FunctionOptionInt SmartLightLuxCalReference1 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalReference1") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalReference2 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalReference2") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalReference3 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalReference3") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalReference4 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalReference4") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalMeasure1 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalMeasure1") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalMeasure2 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalMeasure2") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalMeasure3 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalMeasure3") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalMeasure4 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalMeasure4") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalLevel1 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalLevel1") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalLevel2 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalLevel2") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalLevel3 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalLevel3") as FunctionOptionInt;

        public FunctionOptionInt SmartLightLuxCalLevel4 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightLuxCalLevel4") as FunctionOptionInt;

        /// <summary>
        /// Zone calibration has one high value and a low value for the master and for each of the
        /// two slave zones.
        /// </summary>
        public FunctionOptionInt SmartLightZoneCalHigh =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightZoneCalHigh") as FunctionOptionInt;

        public FunctionOptionInt SmartLightZoneCalMasterLow =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightZoneCalMasterLow") as FunctionOptionInt;

        public FunctionOptionInt SmartLightZoneCalSlave1Low =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightZoneCalSlave1Low") as FunctionOptionInt;

        public FunctionOptionInt SmartLightZoneCalSlave2Low =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightZoneCalSlave2Low") as FunctionOptionInt;

        /// <summary>
        /// Eight colour temperature table options, keyed SmartLightTableTc1 to SmartLightTableTc8.
        /// </summary>
        public SmartLightTableTc SmartLightTableTc1 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightTableTc1") as SmartLightTableTc;

        public SmartLightTableTc SmartLightTableTc2 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightTableTc2") as SmartLightTableTc;

        public SmartLightTableTc SmartLightTableTc3 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightTableTc3") as SmartLightTableTc;

        public SmartLightTableTc SmartLightTableTc4 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightTableTc4") as SmartLightTableTc;

        public SmartLightTableTc SmartLightTableTc5 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightTableTc5") as SmartLightTableTc;

        public SmartLightTableTc SmartLightTableTc6 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightTableTc6") as SmartLightTableTc;

        public SmartLightTableTc SmartLightTableTc7 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightTableTc7") as SmartLightTableTc;

        public SmartLightTableTc SmartLightTableTc8 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightTableTc8") as SmartLightTableTc;

        /// <summary>
        /// Room presence has a delay plus on and off actions.
        /// </summary>
        public FunctionOptionInt SmartLightRoomPresenceDelay =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightRoomPresenceDelay") as FunctionOptionInt;

        public SmartLightAction SmartLightRoomPresenceOn =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightRoomPresenceOn") as SmartLightAction;

        public SmartLightAction SmartLightRoomPresenceOff =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightRoomPresenceOff") as SmartLightAction;

        /// <summary>
        /// Day and night each have an on and an off threshold, delay and action, giving twelve
        /// options.
        /// </summary>
        public FunctionOptionInt SmartLightDayOnThreshold =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDayOnThreshold") as FunctionOptionInt;

        public FunctionOptionInt SmartLightDayOnDelay =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDayOnDelay") as FunctionOptionInt;

        public SmartLightAction SmartLightDayOnAction =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDayOnAction") as SmartLightAction;

        public FunctionOptionInt SmartLightDayOffThreshold =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDayOffThreshold") as FunctionOptionInt;

        public FunctionOptionInt SmartLightDayOffDelay =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDayOffDelay") as FunctionOptionInt;

        public SmartLightAction SmartLightDayOffAction =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDayOffAction") as SmartLightAction;

        public FunctionOptionInt SmartLightNightOnThreshold =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightNightOnThreshold") as FunctionOptionInt;

        public FunctionOptionInt SmartLightNightOnDelay =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightNightOnDelay") as FunctionOptionInt;

        public SmartLightAction SmartLightNightOnAction =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightNightOnAction") as SmartLightAction;

        public FunctionOptionInt SmartLightNightOffThreshold =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightNightOffThreshold") as FunctionOptionInt;

        public FunctionOptionInt SmartLightNightOffDelay =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightNightOffDelay") as FunctionOptionInt;

        public SmartLightAction SmartLightNightOffAction =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightNightOffAction") as SmartLightAction;

        /// <summary>
        /// Refresh and disable timeouts are integer options.
        /// </summary>
        public FunctionOptionInt SmartLightRefreshTimeout =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightRefreshTimeout") as FunctionOptionInt;

        public FunctionOptionInt SmartLightDisableTimeout =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightDisableTimeout") as FunctionOptionInt;

        /// <summary>
        /// Sequences A1 to A4 and B1 to B4 are separate SmartLightSequence options.
        /// </summary>
        public SmartLightSequence SmartLightSeqA1 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSeqA1") as SmartLightSequence;

        public SmartLightSequence SmartLightSeqA2 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSeqA2") as SmartLightSequence;

        public SmartLightSequence SmartLightSeqA3 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSeqA3") as SmartLightSequence;

        public SmartLightSequence SmartLightSeqA4 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSeqA4") as SmartLightSequence;

        public SmartLightSequence SmartLightSeqB1 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSeqB1") as SmartLightSequence;

        public SmartLightSequence SmartLightSeqB2 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSeqB2") as SmartLightSequence;

        public SmartLightSequence SmartLightSeqB3 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSeqB3") as SmartLightSequence;

        public SmartLightSequence SmartLightSeqB4 =>
            OptionManager.Instance.Get(RawFunction.UId, "SmartLightSeqB4") as SmartLightSequence;

        public SmartLightUiPreferences UiPreferences => OptionManager.Instance.Get(RawFunction.UId, "SmartLightUiPreferences") as SmartLightUiPreferences;

        public SmartLightAdditionalIds AdditionalIds => OptionManager.Instance.Get(RawFunction.UId, "SmartLightAdditionalIds") as SmartLightAdditionalIds;

        /// <summary>
        /// Uses GetByOwner and returns every rtcActivity option owned by this function as a list,
        /// not a single option.
        /// </summary>
        public IList<FunctionOptionRtcActivity> RtcActivities => OptionManager.Instance.GetByOwner<FunctionOptionRtcActivity>(RawFunction.UId, "rtcActivity");

        /// <summary>
        /// Returns _function. The setter stores the value only if it is a Function; otherwise
        /// _function becomes null.
        /// </summary>
        public override IFunction RawFunction
        {
            get { return this._function; }
            protected set { this._function = value as Function; }
        }

        /// <summary>
        /// The first State signal, the one OnSetupFunction adds.
        /// </summary>
        public override ISignal SignalStatus
        {
            get { return this._function.ProvidedSignals[SignalDirections.State][0]; }
        }

        /// <summary>
        /// Recomputes the SmartLightInfo flags from the current work mode and from which items have
        /// consumed signals. Every flag it touches is assigned on each call, and SmartLightInfo and
        /// WorkMode are read afresh through OptionManager each time.
        /// </summary>
        public void UpdateSmartLightInfo()
        {
            // The four family flags are reset first. The mode groups below do not overlap, so at
            // most one ends true, and a mode outside all groups leaves all four false. Example:
            // OnOff_Relay sets only IsDigital.
            SmartLightInfo.IsDali8.Value = false;
            SmartLightInfo.IsSmartDupline.Value = false;
            SmartLightInfo.IsDupline.Value = false;
            SmartLightInfo.IsDigital.Value = false;

            if (WorkMode.Value == SmartLightWorkModes.Dimmer_Dali8 || WorkMode.Value == SmartLightWorkModes.ConstantWithColour_Dali8 || WorkMode.Value == SmartLightWorkModes.DimmerWithColour_Dali8 || WorkMode.Value == SmartLightWorkModes.Constant_Dali8)
            {
                SmartLightInfo.IsDali8.Value = true;
            }

            // IsSmartDupline covers the same eight modes that share the second filter group in
            // UpdateAllStepsByWorkMode, including the Dali, 10V and Widup modes.
            if (WorkMode.Value == SmartLightWorkModes.Dimmer_Dali || WorkMode.Value == SmartLightWorkModes.Dimmer_10V || WorkMode.Value == SmartLightWorkModes.Constant_Dali || WorkMode.Value == SmartLightWorkModes.Constant_10V || WorkMode.Value == SmartLightWorkModes.Dimmer_SmartDupline || WorkMode.Value == SmartLightWorkModes.Dimmer_Widup || WorkMode.Value == SmartLightWorkModes.Constant_SmartDupline || WorkMode.Value == SmartLightWorkModes.Constant_Widup)
            {
                SmartLightInfo.IsSmartDupline.Value = true;
            }

            // IsDupline covers BasicDimmer_Dupline and Dupline_RGB.
            if (WorkMode.Value == SmartLightWorkModes.BasicDimmer_Dupline || WorkMode.Value == SmartLightWorkModes.Dupline_RGB)
            {
                SmartLightInfo.IsDupline.Value = true;
            }

            if (WorkMode.Value == SmartLightWorkModes.OnOff_Relay)
            {
                SmartLightInfo.IsDigital.Value = true;
            }

            // The slave, virtual-off, presence and day/night flags depend only on whether the
            // matching item has any consumed signal. Example: one signal in OutputZone2 and none
            // in OutputZone1 gives IsSlave1 false and IsSlave2 true.
            if (OutputZone1.ConsumedSignalsCount() > 0)
            {
                SmartLightInfo.IsSlave1.Value = true;
            }
            else
            {
                SmartLightInfo.IsSlave1.Value = false;
            }

            if (OutputZone2.ConsumedSignalsCount() > 0)
            {
                SmartLightInfo.IsSlave2.Value = true;
            }
            else
            {
                SmartLightInfo.IsSlave2.Value = false;
            }

            // IsVirtualOff follows RoomLuxSensor, not a separate option.
            if (RoomLuxSensor.ConsumedSignalsCount() > 0)
            {
                SmartLightInfo.IsVirtualOff.Value = true;
            }
            else
            {
                SmartLightInfo.IsVirtualOff.Value = false;
            }

            if (RoomPresence.ConsumedSignalsCount() > 0)
            {
                SmartLightInfo.IsRoomPre.Value = true;
            }
            else
            {
                SmartLightInfo.IsRoomPre.Value = false;
            }

            if (DayNightSignals.ConsumedSignalsCount() > 0)
            {
                SmartLightInfo.IsDayNight.Value = true;
            }
            else
            {
                SmartLightInfo.IsDayNight.Value = false;
            }

             // IsConstant covers the six Constant modes, including ConstantWithColour_Dali8.
             // Example: DimmerWithColour_Dali8 gives IsConstant false, IsTc true and IsDali8 true.
             if (WorkMode.Value == SmartLightWorkModes.Constant_SmartDupline || WorkMode.Value == SmartLightWorkModes.Constant_Widup || WorkMode.Value == SmartLightWorkModes.Constant_10V || WorkMode.Value == SmartLightWorkModes.Constant_Dali || WorkMode.Value == SmartLightWorkModes.Constant_Dali8 || WorkMode.Value == SmartLightWorkModes.ConstantWithColour_Dali8)
            {
                SmartLightInfo.IsConstant.Value = true;
            }
            else
            {
                SmartLightInfo.IsConstant.Value = false;
            }


            // IsTc is true only for the two WithColour Dali8 modes.
            if (WorkMode.Value == SmartLightWorkModes.DimmerWithColour_Dali8 || WorkMode.Value == SmartLightWorkModes.ConstantWithColour_Dali8)
            {
                SmartLightInfo.IsTc.Value = true;
            }
            else
            {
                SmartLightInfo.IsTc.Value = false;
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Enumerates the names of the construction items that are specific to this module base.
        /// </summary>
        public enum FItems : int
        {
            /// <summary>
            /// Values run from 0 in declaration order, SignalCommands 0 up to GroupAdjustment 18.
            /// They are cast to byte or int as the item id, and the names serve as the
            /// FunctionItems keys. Inserting or reordering members changes the ids given to items.
            /// </summary>
            SignalCommands,
            ControllerOutput,
            OutputZone1,
            OutputZone2,
            RelePowerSupply,
            RoomLuxSensor,
            FeedbackSignals,
            RoomPresence,
            DayNightSignals,
            CorridorLight,
            SequenceAStartStopSignals,
            SequenceBStartStopSignals,
            MasterGlassSwitchInterface,
            Functions,
            RecoverySignal,
            DisableAutomation,
            ForceOutputFullyOn,
            ForceOutputFullyOff,
            /// <summary>
            /// GroupAdjustment is last, at 18, although OnSetupFunction builds it together with the
            /// two zones.
            /// </summary>
            GroupAdjustment
        }


    }
}
