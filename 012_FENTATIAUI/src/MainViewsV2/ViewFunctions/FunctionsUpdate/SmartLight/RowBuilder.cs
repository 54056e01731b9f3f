/*
 * Builds the view model row that shows one smart-light function: a top row with its states and
 * consumed signals, and a flat set of parameter subrows below it. GetRowFunctionViewModel creates
 * the row from the function's id and then calls UpdateRowFunctionViewModel. That method looks the
 * function up again in CurrInstallation, resets the row with Dismiss and fills it again. Which
 * parameter groups are added depends on the flags in SmartLightInfo, and each group method returns
 * a HashSet built through the GetRowParameter overloads. Subrows are linked only through strings:
 * a child's ParameterOwnerKeyId repeats the ParameterKeyId of the row it sits under.
 */
using System.Collections.Generic;
using Keys = FENTATIA.Localization.Keys;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.Assets;
using Title = FENTATIA.Localization.Keys.Function.Light.SmartLight.LivePanel.Title;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.SmartLight
{
    /// <summary>
    /// Row builder for FnSmartLight. It overrides the two row entry points and keeps every group
    /// and row factory private or protected and static, so they work only on their arguments.
    /// CurrInstallation, the EditorType names, DictionaryKeyBuilder calls and the state helpers it
    /// uses are not declared here and come from the base class or other types.
    /// </summary>
    public class RowBuilder : PredefinedFunctionRowBuilder
    {
        #region Metodos de clase

        /// <summary>
        /// Creates a new row for fxBase and fills it at once. The initializer sets only the
        /// dictionary key and the function's UId. Everything else is loaded by
        /// UpdateRowFunctionViewModel, which finds the function again through FxId, so FxId must be
        /// set before the update call.
        /// </summary>
        public override RowFunctionViewModel GetRowFunctionViewModel(FnBase fxBase)
        {
            // DictionaryKey is derived from the raw function, and FxId holds its UId; FxId is the
            // only link the update step uses to reach the function.
            var rowFunctionVm = new RowFunctionViewModel
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(fxBase.RawFunction),
                FxId = fxBase.RawFunction.UId
            };

            // Null is passed as the functions view model, so the parameter subrows are built and
            // added but their Init step is skipped. A later call to UpdateRowFunctionViewModel
            // with a non-null view model builds the subrows again and initialises them.
            UpdateRowFunctionViewModel(rowFunctionVm, null);

            return rowFunctionVm;
        }

        /// <summary>
        /// Rebuilds the whole content of an existing row from the current installation. The steps
        /// run in this order: resolve the function by FxId, call Dismiss, add core data, additional
        /// states, consumed signals and function states, then collect the parameter subrows group
        /// by group and add them in one AddParameters call at the end. A group that depends on a
        /// SmartLightInfo flag is left out when that flag is false. When functionsVm is given, each
        /// subrow is initialised with it before being added.
        /// </summary>
        public override void UpdateRowFunctionViewModel(RowFunctionViewModel rowFunctionVm,
            UcFunctionViewModel functionsVm)
        {
            // A null row returns at once, and nothing is looked up or changed.
            if (rowFunctionVm == null)
            {
                return;
            }

            // The function is fetched from CurrInstallation by the stored UId instead of being
            // passed in, so each update works on the object the installation holds at that moment.
            // The as cast yields null when the entry is not an IFunction; the helper's result in
            // that case is decided by the helper.
            var fxBase = PredefinedFunctionHelper.GetAsPredefinedFunction(CurrInstallation[rowFunctionVm.FxId] as IFunction);
            var function = fxBase as FnSmartLight;

            // If the entry is not an FnSmartLight, the method returns before Dismiss, so the row
            // keeps the content it already had.
            if (function == null)
            {
                return;
            }

            // Dismiss runs before any of the Add calls below, so whatever it resets on the row is
            // reset ahead of the new content and not after it.
            rowFunctionVm.Dismiss();

            UpdateCoreRowFunctionViewModel(rowFunctionVm, fxBase);
            // Additional states come from GetRowsFunctionStateAdditional, whose list grows with
            // the SmartLightInfo flags; with every flag false it holds five entries.
            rowFunctionVm.AddAdditionalStates(GetRowsFunctionStateAdditional(function));
            rowFunctionVm.AddConsumedSignals(GetRowFunctionConsumedSignals(fxBase));
            // Provided signals are added in two passes: first those in the Read direction with
            // onlyAlarm set, then the Input signals with no filter. Both passes go through
            // GetRowFunctionStates with SubRowFunctionStateViewModel as the row type.
            rowFunctionVm.AddFunctionStates(GetRowFunctionStates<SubRowFunctionStateViewModel>(fxBase.RawFunction.ProvidedSignals[SignalDirections.Read], onlyAlarm: true));
            rowFunctionVm.AddFunctionStates(GetRowFunctionStates<SubRowFunctionStateViewModel>(fxBase.RawFunction.ProvidedSignals[SignalDirections.Input]));

            // The scene group starts the parameter set, and each later group is appended with
            // AddRange. Because the collection is a HashSet, rows that compare equal under the
            // subrow view model's equality would be kept once.
            var rowParameters = GetRowParameterPredefinedCommand(function, rowFunctionVm);

            rowParameters.AddRange(GetRowParameterSequenceA(function, rowFunctionVm));
            rowParameters.AddRange(GetRowParameterSequenceB(function, rowFunctionVm));

            // IsConstant gates both the algorithm group and the room lux calibration group. The
            // same flag is checked in GetRowsFunctionStateAdditional for the constant set point,
            // the estimated lux and the constant timer.
            if (function.SmartLightInfo.IsConstant.Value)
            {
                rowParameters.AddRange(GetRowParameterConstantAlgorithm(function, rowFunctionVm));
                rowParameters.AddRange(GetRowParameterConstantCalibration(function, rowFunctionVm));
            }

            // The zone calibration group appears when at least one slave flag is set.
            // GetRowParameterZones checks each flag again to decide which slave low rows it adds.
            if (function.SmartLightInfo.IsSlave1.Value || function.SmartLightInfo.IsSlave2.Value)
            {
                rowParameters.AddRange(GetRowParameterZones(function, rowFunctionVm));
            }

            if (function.SmartLightInfo.IsVirtualOff.Value)
            {
                rowParameters.AddRange(GetRowParameterVirtualOff(function, rowFunctionVm));
            }

            // UpdateMinMax is called on all eight colour table Tc assets with TcMin and TcMax
            // before GetRowParameterTableTc runs. The order matters because the overload that
            // builds each Tc child reads Min and Max from the asset at build time when it is an
            // AssetInt. Whatever range UpdateMinMax leaves on the asset is the range those rows
            // receive.
            if (function.SmartLightInfo.IsTc.Value)
            {
                function.SmartLightTableTc1.Tc.UpdateMinMax(function.SmartLightInfo.TcMin.Value, function.SmartLightInfo.TcMax.Value);
                function.SmartLightTableTc2.Tc.UpdateMinMax(function.SmartLightInfo.TcMin.Value, function.SmartLightInfo.TcMax.Value);
                function.SmartLightTableTc3.Tc.UpdateMinMax(function.SmartLightInfo.TcMin.Value, function.SmartLightInfo.TcMax.Value);
                function.SmartLightTableTc4.Tc.UpdateMinMax(function.SmartLightInfo.TcMin.Value, function.SmartLightInfo.TcMax.Value);
                function.SmartLightTableTc5.Tc.UpdateMinMax(function.SmartLightInfo.TcMin.Value, function.SmartLightInfo.TcMax.Value);
                function.SmartLightTableTc6.Tc.UpdateMinMax(function.SmartLightInfo.TcMin.Value, function.SmartLightInfo.TcMax.Value);
                function.SmartLightTableTc7.Tc.UpdateMinMax(function.SmartLightInfo.TcMin.Value, function.SmartLightInfo.TcMax.Value);
                function.SmartLightTableTc8.Tc.UpdateMinMax(function.SmartLightInfo.TcMin.Value, function.SmartLightInfo.TcMax.Value);

                rowParameters.AddRange(GetRowParameterTableTc(function, rowFunctionVm));
            }

            // The energy save timer and room presence groups are added whatever the flags are.
            rowParameters.AddRange(GetRowParameterEnergySaveTimer(function, rowFunctionVm));

            rowParameters.AddRange(GetRowParameterRoomPresence(function, rowFunctionVm));

            // The day group and the night group are added together or left out together, based on
            // IsDayNight alone.
            if (function.SmartLightInfo.IsDayNight.Value)
            {
                rowParameters.AddRange(GetRowParameterDayNightDayTimeOn(function, rowFunctionVm));
                rowParameters.AddRange(GetRowParameterDayNightNightTimeOn(function, rowFunctionVm));
            }

            // The Others group, which holds the hand-built RTC row, is added last whatever the
            // flags are.
            rowParameters.AddRange(GetRowParameterOthers(function, rowFunctionVm));

            // Init runs only when a functions view model is supplied. GetRowFunctionViewModel
            // passes null, so the subrows it builds stay uninitialised.
            if (functionsVm != null)
            {
                foreach (var subrow in rowParameters)
                {
                    subrow.Init(functionsVm);
                }
            }

            // All parameter subrows reach the row in a single AddParameters call, after any Init
            // calls.
            rowFunctionVm.AddParameters(rowParameters);
        }

        /// <summary>
        /// Builds the Others group: a header, the disable timeout in the time editor, the refresh
        /// timeout in the integer spin editor, and an RTC row set up field by field. Each timeout
        /// row resolves to the int, double or bool option overload according to the static type of
        /// the option passed.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterOthers(FnSmartLight function, RowFunctionViewModel rowFunctionVm)
        {
            // The header row comes from the three-argument overload, so its key id "Others" is the
            // owner id that the timeout rows and the RTC row carry.
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("Others", Title.Others, rowFunctionVm),

                GetRowParameter("Others", "SmartLightDisableTimeout",
                    function.SmartLightDisableTimeout, EditorTypeTimeEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("Others", "SmartLightRefreshTimeout",
                    function.SmartLightRefreshTimeout, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

            };

            // The RTC row is set up by hand instead of through an overload. It is a group row with
            // no editor, yet its edit button is Visible, unlike the headers from the
            // three-argument overload whose button is Collapsed. Its DictionaryKey comes from
            // DictionaryKeyBuilder.SmartLightRtc with the function's UId, and its system name is
            // the fixed string rtcActivity rather than an option identifier.
            var rtc = new SubRowFunctionParameterViewModel(rowFunctionVm);
            rtc.DictionaryKey = DictionaryKeyBuilder.SmartLightRtc(function.RawFunction.UId);
            rtc.ParameterOwnerKeyId = "Others";
            rtc.ParameterKeyId = "Rtc";
            rtc.IsGroupRow = true;
            rtc.ParameterSystemName = "rtcActivity";
            rtc.ParameterEditor = EditorTypeNoEditor;
            rtc.IsEditButtonVisible = Visibility.Visible;
            rtc.ParameterName = Title.Rtc;
            rowParameters.Add(rtc);

            return rowParameters;
        }

        /// <summary>
        /// Builds the night time group. Below the header sit two thresholds and two delays with
        /// integer spin editors, plus an on action row and an off action row. Each action row is a
        /// group row for the whole option, with its edit button visible and no editor. Each action
        /// row carries two collapsed children for the option's Level and Colour assets.
        /// NightTimeOnActionLevel has the owner NightTimeOnAction, and that row has the owner
        /// NightTime, which is the header's key.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterDayNightNightTimeOn(
            FnSmartLight function, RowFunctionViewModel rowFunctionVm)
        {
            // The set holds eleven rows: one header, four integer rows, two action group rows and
            // four collapsed asset children.
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("NightTime", Title.NightTime, rowFunctionVm),

                GetRowParameter("NightTime", "NightOnThreshold",
                    function.SmartLightNightOnThreshold, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("NightTime", "NightOnDelay",
                    function.SmartLightNightOnDelay, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("NightTime", "NightTimeOnAction", Keys.Function.Light.SmartLight.Parameter.NightOn.Action, 
                    function.SmartLightNightOnAction, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("NightTimeOnAction", "NightTimeOnActionLevel",
                    function.SmartLightNightOnAction, function.SmartLightNightOnAction.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("NightTimeOnAction", "NightTimeOnActionTc",
                    function.SmartLightNightOnAction, function.SmartLightNightOnAction.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("NightTime", "NightOffThreshold",
                    function.SmartLightNightOffThreshold, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("NightTime", "NightOffDelay",
                    function.SmartLightNightOffDelay, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("NightTime", "NightTimeOffAction", Keys.Function.Light.SmartLight.Parameter.NightOff.Action, 
                    function.SmartLightNightOffAction, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("NightTimeOffAction", "NightTimeOffActionLevel",
                    function.SmartLightNightOffAction, function.SmartLightNightOffAction.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("NightTimeOffAction", "NightTimeOffActionTc",
                    function.SmartLightNightOffAction, function.SmartLightNightOffAction.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm)
            };

            return rowParameters;
        }

        /// <summary>
        /// Same layout as the night group, built over the day on and day off thresholds, delays and
        /// actions. DayTime is the header key, and DayTimeOnAction and DayTimeOffAction own their
        /// Level and Colour children.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterDayNightDayTimeOn(
            FnSmartLight function, RowFunctionViewModel rowFunctionVm)
        {
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("DayTime", Title.DayTime, rowFunctionVm),

                GetRowParameter("DayTime", "DayOnThreshold",
                    function.SmartLightDayOnThreshold, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("DayTime", "DayOnDelay",
                    function.SmartLightDayOnDelay, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("DayTime", "DayTimeOnAction", Keys.Function.Light.SmartLight.Parameter.DayOn.Action, 
                    function.SmartLightDayOnAction, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("DayTimeOnAction", "DayTimeOnActionLevel",
                    function.SmartLightDayOnAction, function.SmartLightDayOnAction.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("DayTimeOnAction", "DayTimeOnActionTc",
                    function.SmartLightDayOnAction, function.SmartLightDayOnAction.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("DayTime", "DayOffThreshold",
                    function.SmartLightDayOffThreshold, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("DayTime", "DayOffDelay",
                    function.SmartLightDayOffDelay, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("DayTime", "DayTimeOffAction", Keys.Function.Light.SmartLight.Parameter.DayOff.Action, 
                    function.SmartLightDayOffAction, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("DayTimeOffAction", "DayTimeOffActionLevel",
                    function.SmartLightDayOffAction, function.SmartLightDayOffAction.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("DayTimeOffAction", "DayTimeOffActionTc",
                    function.SmartLightDayOffAction, function.SmartLightDayOffAction.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm)
            };

            return rowParameters;
        }

        /// <summary>
        /// Builds the room presence group: the header, the presence delay in an integer spin
        /// editor, and the on and off action rows. Each action row has collapsed Level and Colour
        /// children, built by the asset overload that takes its labels from the asset's
        /// localization key.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterRoomPresence(FnSmartLight function,
            RowFunctionViewModel rowFunctionVm)
        {
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("RoomPresence", Title.RoomPresence, rowFunctionVm),

                GetRowParameter("RoomPresence", "RoomPresenceDelay",
                    function.SmartLightRoomPresenceDelay, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),


                GetRowParameter("RoomPresence", "RoomPresenceOnAction", Keys.Function.Light.SmartLight.Parameter.RoomPresence.ActionOn, 
                    function.SmartLightRoomPresenceOn, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("RoomPresenceOnAction", "RoomPresenceOnActionLevel",
                    function.SmartLightRoomPresenceOn, function.SmartLightRoomPresenceOn.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("RoomPresenceOnAction", "RoomPresenceOnActionTc",
                    function.SmartLightRoomPresenceOn, function.SmartLightRoomPresenceOn.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("RoomPresence", "RoomPresenceOffAction", Keys.Function.Light.SmartLight.Parameter.RoomPresence.ActionOff, 
                    function.SmartLightRoomPresenceOff, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("RoomPresenceOffAction", "RoomPresenceOffActionLevel",
                    function.SmartLightRoomPresenceOff, function.SmartLightRoomPresenceOff.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("RoomPresenceOffAction", "RoomPresenceOffActionTc",
                    function.SmartLightRoomPresenceOff, function.SmartLightRoomPresenceOff.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm)
            };

            return rowParameters;
        }

        /// <summary>
        /// Builds the energy save timer group: the header, the delay in the time editor, and
        /// actions A and B. Each action is a group row with collapsed Level and Colour children
        /// owned by EnergySaveTimerActionA or EnergySaveTimerActionB.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterEnergySaveTimer(FnSmartLight function, 
            RowFunctionViewModel rowFunctionVm)
        {
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("EnergySaveTimer", Title.EnergySaveTimer, rowFunctionVm),

                GetRowParameter("EnergySaveTimer", "EnergySaveTimerDelay",
                    function.EnergySaveTimer, EditorTypeTimeEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("EnergySaveTimer", "EnergySaveTimerActionA", Keys.Function.Light.SmartLight.Parameter.EnergySaveTimer.ActionA, 
                    function.EnergySaveTimerActionA, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("EnergySaveTimerActionA", "EnergySaveTimerActionALevel",
                    function.EnergySaveTimerActionA, function.EnergySaveTimerActionA.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("EnergySaveTimerActionA", "EnergySaveTimerActionATc",
                    function.EnergySaveTimerActionA, function.EnergySaveTimerActionA.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("EnergySaveTimer", "EnergySaveTimerActionB", Keys.Function.Light.SmartLight.Parameter.EnergySaveTimer.ActionB, 
                    function.EnergySaveTimerActionB, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("EnergySaveTimerActionB", "EnergySaveTimerActionBLevel",
                    function.EnergySaveTimerActionB, function.EnergySaveTimerActionB.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("EnergySaveTimerActionB", "EnergySaveTimerActionBTc",
                    function.EnergySaveTimerActionB, function.EnergySaveTimerActionB.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
            };

            return rowParameters;
        }

        /// <summary>
        /// Builds the colour table group from eight points. Each point is a group row over
        /// SmartLightTableTcN with three collapsed children: Enable in the boolean editor, Time in
        /// the time editor and Tc in the integer editor, all named with the shared TableTc titles.
        /// The child key ids, for example Point3Time, keep the three children apart across points.
        /// The manual colour timeout hangs directly under the header, which gives 34 rows in all.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterTableTc(FnSmartLight function,
            RowFunctionViewModel rowFunctionVm)
        {
            // The Tc children copy the asset range at construction, so this set must be built only
            // after UpdateMinMax has run, as UpdateRowFunctionViewModel does just before calling
            // this method.
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("TableTc", Title.ColourTable, rowFunctionVm),

                GetRowParameter("TableTc", "Point1", Keys.Function.Light.SmartLight.Parameter.ColourTable.Point1, 
                    function.SmartLightTableTc1, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("Point1", "Point1Enable", function.SmartLightTableTc1, function.SmartLightTableTc1.Enable,
                    Title.TableTc.Enable, EditorTypeSpinEditBooleanEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point1", "Point1Time", function.SmartLightTableTc1, function.SmartLightTableTc1.Time,
                    Title.TableTc.Time, EditorTypeTimeEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point1", "Point1Tc", function.SmartLightTableTc1, function.SmartLightTableTc1.Tc,
                    Title.TableTc.Tc, EditorTypeSpinEditIntEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("TableTc", "Point2", Keys.Function.Light.SmartLight.Parameter.ColourTable.Point2, 
                    function.SmartLightTableTc2, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("Point2", "Point2Enable", function.SmartLightTableTc2, function.SmartLightTableTc2.Enable,
                    Title.TableTc.Enable, EditorTypeSpinEditBooleanEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point2", "Point2Time", function.SmartLightTableTc2, function.SmartLightTableTc2.Time,
                    Title.TableTc.Time, EditorTypeTimeEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point2", "Point2Tc", function.SmartLightTableTc2, function.SmartLightTableTc2.Tc,
                    Title.TableTc.Tc, EditorTypeSpinEditIntEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("TableTc", "Point3", Keys.Function.Light.SmartLight.Parameter.ColourTable.Point3, 
                    function.SmartLightTableTc3, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("Point3", "Point3Enable", function.SmartLightTableTc3, function.SmartLightTableTc3.Enable,
                    Title.TableTc.Enable, EditorTypeSpinEditBooleanEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point3", "Point3Time", function.SmartLightTableTc3, function.SmartLightTableTc3.Time,
                    Title.TableTc.Time, EditorTypeTimeEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point3", "Point3Tc", function.SmartLightTableTc3, function.SmartLightTableTc3.Tc,
                    Title.TableTc.Tc, EditorTypeSpinEditIntEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("TableTc", "Point4", Keys.Function.Light.SmartLight.Parameter.ColourTable.Point4, 
                    function.SmartLightTableTc4, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("Point4", "Point4Enable", function.SmartLightTableTc4, function.SmartLightTableTc4.Enable,
                    Title.TableTc.Enable, EditorTypeSpinEditBooleanEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point4", "Point4Time", function.SmartLightTableTc4, function.SmartLightTableTc4.Time,
                    Title.TableTc.Time, EditorTypeTimeEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point4", "Point4Tc", function.SmartLightTableTc4, function.SmartLightTableTc4.Tc,
                    Title.TableTc.Tc, EditorTypeSpinEditIntEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("TableTc", "Point5", Keys.Function.Light.SmartLight.Parameter.ColourTable.Point5, 
                    function.SmartLightTableTc5, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("Point5", "Point5Enable", function.SmartLightTableTc5, function.SmartLightTableTc5.Enable,
                    Title.TableTc.Enable, EditorTypeSpinEditBooleanEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point5", "Point5Time", function.SmartLightTableTc5, function.SmartLightTableTc5.Time,
                    Title.TableTc.Time, EditorTypeTimeEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point5", "Point5Tc", function.SmartLightTableTc5, function.SmartLightTableTc5.Tc,
                    Title.TableTc.Tc, EditorTypeSpinEditIntEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("TableTc", "Point6", Keys.Function.Light.SmartLight.Parameter.ColourTable.Point6, 
                    function.SmartLightTableTc6, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("Point6", "Point6Enable", function.SmartLightTableTc6, function.SmartLightTableTc6.Enable,
                    Title.TableTc.Enable, EditorTypeSpinEditBooleanEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point6", "Point6Time", function.SmartLightTableTc6, function.SmartLightTableTc6.Time,
                    Title.TableTc.Time, EditorTypeTimeEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point6", "Point6Tc", function.SmartLightTableTc6, function.SmartLightTableTc6.Tc,
                    Title.TableTc.Tc, EditorTypeSpinEditIntEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("TableTc", "Point7", Keys.Function.Light.SmartLight.Parameter.ColourTable.Point7, 
                    function.SmartLightTableTc7, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("Point7", "Point7Enable", function.SmartLightTableTc7, function.SmartLightTableTc7.Enable,
                    Title.TableTc.Enable, EditorTypeSpinEditBooleanEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point7", "Point7Time", function.SmartLightTableTc7, function.SmartLightTableTc7.Time,
                    Title.TableTc.Time, EditorTypeTimeEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point7", "Point7Tc", function.SmartLightTableTc7, function.SmartLightTableTc7.Tc,
                    Title.TableTc.Tc, EditorTypeSpinEditIntEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("TableTc", "Point8", Keys.Function.Light.SmartLight.Parameter.ColourTable.Point8, 
                    function.SmartLightTableTc8, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("Point8", "Point8Enable", function.SmartLightTableTc8, function.SmartLightTableTc8.Enable,
                    Title.TableTc.Enable, EditorTypeSpinEditBooleanEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point8", "Point8Time", function.SmartLightTableTc8, function.SmartLightTableTc8.Time,
                    Title.TableTc.Time, EditorTypeTimeEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("Point8", "Point8Tc", function.SmartLightTableTc8, function.SmartLightTableTc8.Tc,
                    Title.TableTc.Tc, EditorTypeSpinEditIntEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("TableTc", "SmartLightManualColourTimeout",
                    function.SmartLightManualColourTimeout, EditorTypeTimeEditor, Visibility.Visible, rowFunctionVm)
            };

            return rowParameters;
        }

        /// <summary>
        /// Builds the virtual off group: the header and four integer spin rows for the threshold,
        /// the hysteresis, the delay on and the room lux fail state.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterVirtualOff(FnSmartLight function,
            RowFunctionViewModel rowFunctionVm)
        {
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("VirtualOff", Title.VirtualOff, rowFunctionVm),

                GetRowParameter("VirtualOff", "VirtualOffThreshold",
                    function.SmartLightVirtualOffThreshold, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("VirtualOff", "VirtualOffHysteresis",
                    function.SmartLightVirtualOffHysteresis, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("VirtualOff", "VirtualOffDelayOn",
                    function.SmartLightVirtualOffDelayOn, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("VirtualOff", "RoomLuxFailState",
                    function.SmartLightRoomLuxFailState, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm)
            };

            return rowParameters;
        }

        /// <summary>
        /// The set is filled with Add calls instead of an initializer because two of its rows
        /// depend on flags. The header, high and master low rows are always present, and the slave
        /// 1 and slave 2 low rows follow their own flags. With only IsSlave1 set the set holds four
        /// rows; with both flags set it holds five.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterZones(FnSmartLight function,
            RowFunctionViewModel rowFunctionVm)
        {
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>();

            rowParameters.Add(GetRowParameter("ZoneCalibration", Title.CalZones, rowFunctionVm));

            rowParameters.Add(GetRowParameter("ZoneCalibration", "SmartLightZoneCalHigh",
                 function.SmartLightZoneCalHigh, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm));

            rowParameters.Add(GetRowParameter("ZoneCalibration", "SmartLightZoneCalMasterLow",
                function.SmartLightZoneCalMasterLow, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm));

            // Each slave row is checked on its own flag, so a single-slave setup gets only the
            // matching low row even though the caller entered on either flag.
            if (function.SmartLightInfo.IsSlave1.Value)
            {
                rowParameters.Add(GetRowParameter("ZoneCalibration", "SmartLightZoneCalSlave1Low",
                    function.SmartLightZoneCalSlave1Low, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm));
            }

            if (function.SmartLightInfo.IsSlave2.Value)
            {
                rowParameters.Add(GetRowParameter("ZoneCalibration", "SmartLightZoneCalSlave2Low",
                    function.SmartLightZoneCalSlave2Low, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm));
            }

            return rowParameters;
        }

        /// <summary>
        /// Builds the room lux calibration group from four calibration points. Each point has a
        /// level, reference and measure row with integer editors. These are followed by the
        /// daylight constant K in the double spin editor, which gives fourteen rows with the
        /// header.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterConstantCalibration(
            FnSmartLight function, RowFunctionViewModel rowFunctionVm)
        {
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("RoomLuxCalibration", Title.CalLux, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalLevel1",
                    function.SmartLightLuxCalLevel1, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalReference1",
                    function.SmartLightLuxCalReference1, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalMeasure1",
                    function.SmartLightLuxCalMeasure1, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalLevel2",
                    function.SmartLightLuxCalLevel2, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalReference2",
                    function.SmartLightLuxCalReference2, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalMeasure2",
                    function.SmartLightLuxCalMeasure2, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalLevel3",
                    function.SmartLightLuxCalLevel3, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalReference3",
                    function.SmartLightLuxCalReference3, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalMeasure3",
                    function.SmartLightLuxCalMeasure3, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalLevel4",
                    function.SmartLightLuxCalLevel4, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalReference4",
                    function.SmartLightLuxCalReference4, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalMeasure4",
                    function.SmartLightLuxCalMeasure4, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("RoomLuxCalibration", "SmartLightLuxCalDayLightK",
                    function.SmartLightLuxCalDayLightK, EditorTypeSpinEditDoubleEditor, Visibility.Visible, rowFunctionVm)
            };

            return rowParameters;
        }

        /// <summary>
        /// Builds the algorithm group: the header and six rows. Two are boolean (start from
        /// calibration level, disable dimmer when off), three are integer (up and down regulation
        /// time, force update delta), and the dimmer mode timeout uses the time editor.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterConstantAlgorithm(
            FnSmartLight function, RowFunctionViewModel rowFunctionVm)
        {
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("Algorithm", Title.Algorithm, rowFunctionVm),

                GetRowParameter("Algorithm", "SmartLightStartFromCalLevel",
                    function.SmartLightStartFromCalLevel, EditorTypeSpinEditBooleanEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("Algorithm", "SmartLightUpRegulationTime",
                    function.SmartLightUpRegulationTime, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("Algorithm", "SmartLightDownRegulationTime",
                    function.SmartLightDownRegulationTime, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("Algorithm", "SmartLightForceUpdateDelta",
                    function.SmartLightForceUpdateDelta, EditorTypeSpinEditIntEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("Algorithm", "SmartLightDimmerModeTimeout",
                    function.SmartLightDimmerModeTimeout, EditorTypeTimeEditor, Visibility.Visible, rowFunctionVm),

                GetRowParameter("Algorithm", "SmartLightDisableDimmerWhenOff",
                    function.SmartLightDisableDimmerWhenOff, EditorTypeSpinEditBooleanEditor, Visibility.Visible, rowFunctionVm)
            };

            return rowParameters;
        }

        /// <summary>
        /// Builds sequence B from four steps. Each step is a group row over SmartLightSeqBn with
        /// four collapsed children: StepEnable in the boolean editor, Delay in the time editor, and
        /// Level and Tc with no editor. The children use the overload that takes a caller-supplied
        /// name, so all steps share the Sequence and Action titles; the owner id SmartLightSeqBn
        /// and key ids such as SmartLightSeqB2Delay tell them apart. With the header the set holds
        /// 21 rows.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterSequenceB(FnSmartLight function,
            RowFunctionViewModel rowFunctionVm)
        {
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("SequenceB", Keys.Function.Light.SmartLight.Parameter.SequenceB.Name, rowFunctionVm),

                GetRowParameter("SequenceB", "SmartLightSeqB1", Keys.Function.Light.SmartLight.LivePanel.Title.Sequence.Step1, 
                    function.SmartLightSeqB1, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("SmartLightSeqB1", "SmartLightSeqB1Enable",
                    function.SmartLightSeqB1, function.SmartLightSeqB1.StepEnable,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Enable, EditorTypeSpinEditBooleanEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqB1", "SmartLightSeqB1Delay",
                    function.SmartLightSeqB1, function.SmartLightSeqB1.Delay,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Delay, EditorTypeTimeEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqB1", "SmartLightSeqB1ActionLevel",
                    function.SmartLightSeqB1, function.SmartLightSeqB1.Level,
                    Keys.Function.Light.SmartLight.Action.Level, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),
                GetRowParameter("SmartLightSeqB1", "SmartLightSeqB1ActionTc",
                    function.SmartLightSeqB1, function.SmartLightSeqB1.Tc,
                    Keys.Function.Light.SmartLight.Action.Colour, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),

                GetRowParameter("SequenceB", "SmartLightSeqB2", Keys.Function.Light.SmartLight.LivePanel.Title.Sequence.Step2, 
                    function.SmartLightSeqB2, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("SmartLightSeqB2", "SmartLightSeqB2Enable",
                    function.SmartLightSeqB2, function.SmartLightSeqB2.StepEnable,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Enable, EditorTypeSpinEditBooleanEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqB2", "SmartLightSeqB2Delay",
                    function.SmartLightSeqB2, function.SmartLightSeqB2.Delay,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Delay, EditorTypeTimeEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqB2", "SmartLightSeqB2ActionLevel",
                    function.SmartLightSeqB2, function.SmartLightSeqB2.Level,
                    Keys.Function.Light.SmartLight.Action.Level, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),
                GetRowParameter("SmartLightSeqB2", "SmartLightSeqB2ActionTc",
                    function.SmartLightSeqB2, function.SmartLightSeqB2.Tc,
                    Keys.Function.Light.SmartLight.Action.Colour, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),

                GetRowParameter("SequenceB", "SmartLightSeqB3", Keys.Function.Light.SmartLight.LivePanel.Title.Sequence.Step3, 
                    function.SmartLightSeqB3, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("SmartLightSeqB3", "SmartLightSeqB3Enable",
                    function.SmartLightSeqB3, function.SmartLightSeqB3.StepEnable,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Enable, EditorTypeSpinEditBooleanEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqB3", "SmartLightSeqB3Delay",
                    function.SmartLightSeqB3, function.SmartLightSeqB3.Delay,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Delay, EditorTypeTimeEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqB3", "SmartLightSeqB3ActionLevel",
                    function.SmartLightSeqB3, function.SmartLightSeqB3.Level,
                    Keys.Function.Light.SmartLight.Action.Level, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),
                GetRowParameter("SmartLightSeqB3", "SmartLightSeqB3ActionTc",
                    function.SmartLightSeqB3, function.SmartLightSeqB3.Tc,
                    Keys.Function.Light.SmartLight.Action.Colour, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),

                GetRowParameter("SequenceB", "SmartLightSeqB4", Keys.Function.Light.SmartLight.LivePanel.Title.Sequence.Step4, 
                    function.SmartLightSeqB4, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("SmartLightSeqB4", "SmartLightSeqB4Enable",
                    function.SmartLightSeqB4, function.SmartLightSeqB4.StepEnable,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Enable, EditorTypeSpinEditBooleanEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqB4", "SmartLightSeqB4Delay",
                    function.SmartLightSeqB4, function.SmartLightSeqB4.Delay,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Delay, EditorTypeTimeEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqB4", "SmartLightSeqB4ActionLevel",
                    function.SmartLightSeqB4, function.SmartLightSeqB4.Level,
                    Keys.Function.Light.SmartLight.Action.Level, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),
                GetRowParameter("SmartLightSeqB4", "SmartLightSeqB4ActionTc",
                    function.SmartLightSeqB4, function.SmartLightSeqB4.Tc,
                    Keys.Function.Light.SmartLight.Action.Colour, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm)
            };

            return rowParameters;
        }

        /// <summary>
        /// Same layout as sequence B, built over SmartLightSeqA1 to SmartLightSeqA4 with SequenceA
        /// as the header key, again 21 rows.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterSequenceA(FnSmartLight function,
            RowFunctionViewModel rowFunctionVm)
        {
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("SequenceA", Keys.Function.Light.SmartLight.Parameter.SequenceA.Name, rowFunctionVm),

                GetRowParameter("SequenceA", "SmartLightSeqA1", Keys.Function.Light.SmartLight.LivePanel.Title.Sequence.Step1, 
                    function.SmartLightSeqA1, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("SmartLightSeqA1", "SmartLightSeqA1Enable",
                    function.SmartLightSeqA1, function.SmartLightSeqA1.StepEnable,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Enable, EditorTypeSpinEditBooleanEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqA1", "SmartLightSeqA1Delay",
                    function.SmartLightSeqA1, function.SmartLightSeqA1.Delay,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Delay, EditorTypeTimeEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqA1", "SmartLightSeqA1ActionLevel",
                    function.SmartLightSeqA1, function.SmartLightSeqA1.Level,
                    Keys.Function.Light.SmartLight.Action.Level, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),
                GetRowParameter("SmartLightSeqA1", "SmartLightSeqA1ActionTc",
                    function.SmartLightSeqA1, function.SmartLightSeqA1.Tc,
                    Keys.Function.Light.SmartLight.Action.Colour, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),

                GetRowParameter("SequenceA", "SmartLightSeqA2", Keys.Function.Light.SmartLight.LivePanel.Title.Sequence.Step2, 
                    function.SmartLightSeqA2, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("SmartLightSeqA2", "SmartLightSeqA2Enable",
                    function.SmartLightSeqA2, function.SmartLightSeqA2.StepEnable,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Enable, EditorTypeSpinEditBooleanEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqA2", "SmartLightSeqA2Delay",
                    function.SmartLightSeqA2, function.SmartLightSeqA2.Delay,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Delay, EditorTypeTimeEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqA2", "SmartLightSeqA2ActionLevel",
                    function.SmartLightSeqA2, function.SmartLightSeqA2.Level,
                    Keys.Function.Light.SmartLight.Action.Level, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),
                GetRowParameter("SmartLightSeqA2", "SmartLightSeqA2ActionTc",
                    function.SmartLightSeqA2, function.SmartLightSeqA2.Tc,
                    Keys.Function.Light.SmartLight.Action.Colour, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),

                GetRowParameter("SequenceA", "SmartLightSeqA3", Keys.Function.Light.SmartLight.LivePanel.Title.Sequence.Step3, 
                    function.SmartLightSeqA3, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("SmartLightSeqA3", "SmartLightSeqA3Enable",
                    function.SmartLightSeqA3, function.SmartLightSeqA3.StepEnable,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Enable, EditorTypeSpinEditBooleanEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqA3", "SmartLightSeqA3Delay",
                    function.SmartLightSeqA3, function.SmartLightSeqA3.Delay,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Delay, EditorTypeTimeEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqA3", "SmartLightSeqA3ActionLevel",
                    function.SmartLightSeqA3, function.SmartLightSeqA3.Level,
                    Keys.Function.Light.SmartLight.Action.Level, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),
                GetRowParameter("SmartLightSeqA3", "SmartLightSeqA3ActionTc",
                    function.SmartLightSeqA3, function.SmartLightSeqA3.Tc,
                    Keys.Function.Light.SmartLight.Action.Colour, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),

                GetRowParameter("SequenceA", "SmartLightSeqA4", Keys.Function.Light.SmartLight.LivePanel.Title.Sequence.Step4, 
                    function.SmartLightSeqA4, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("SmartLightSeqA4", "SmartLightSeqA4Enable",
                    function.SmartLightSeqA4, function.SmartLightSeqA4.StepEnable,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Enable, EditorTypeSpinEditBooleanEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqA4", "SmartLightSeqA4Delay",
                    function.SmartLightSeqA4, function.SmartLightSeqA4.Delay,
                    Keys.Function.Light.SmartLight.Parameter.Sequence.Delay, EditorTypeTimeEditor,
                    Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("SmartLightSeqA4", "SmartLightSeqA4ActionLevel",
                    function.SmartLightSeqA4, function.SmartLightSeqA4.Level,
                    Keys.Function.Light.SmartLight.Action.Level, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm),
                GetRowParameter("SmartLightSeqA4", "SmartLightSeqA4ActionTc",
                    function.SmartLightSeqA4, function.SmartLightSeqA4.Tc,
                    Keys.Function.Light.SmartLight.Action.Colour, EditorTypeNoEditor, Visibility.Collapsed,
                    rowFunctionVm)
            };

            return rowParameters;
        }

        /// <summary>
        /// Builds the scenes group that starts the parameter set. It holds the scene actions S2 to
        /// S5, each a group row with collapsed Level and Colour children keyed GrpSceneN,
        /// GrpSceneNLevel and GrpSceneNTc, which gives 13 rows with the header.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameterPredefinedCommand(FnSmartLight function,
            RowFunctionViewModel rowFunctionVm)
        {
            var rowParameters = new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("GrpPredefinedScene", Title.Scenes, rowFunctionVm),

                GetRowParameter("GrpPredefinedScene", "GrpScene2", Keys.Function.Light.SmartLight.Parameter.Scene.S2, 
                    function.S2Action, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("GrpScene2", "GrpScene2Level",
                    function.S2Action, function.S2Action.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("GrpScene2", "GrpScene2Tc",
                    function.S2Action, function.S2Action.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("GrpPredefinedScene", "GrpScene3", Keys.Function.Light.SmartLight.Parameter.Scene.S3, 
                    function.S3Action, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("GrpScene3", "GrpScene3Level",
                    function.S3Action, function.S3Action.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("GrpScene3", "GrpScene3Tc",
                    function.S3Action, function.S3Action.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("GrpPredefinedScene", "GrpScene4", Keys.Function.Light.SmartLight.Parameter.Scene.S4, 
                    function.S4Action, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("GrpScene4", "GrpScene4Level",
                    function.S4Action, function.S4Action.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("GrpScene4", "GrpScene4Tc",
                    function.S4Action, function.S4Action.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),

                GetRowParameter("GrpPredefinedScene", "GrpScene5", Keys.Function.Light.SmartLight.Parameter.Scene.S5, 
                    function.S5Action, EditorTypeNoEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("GrpScene5", "GrpScene5Level",
                    function.S5Action, function.S5Action.Level,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm),
                GetRowParameter("GrpScene5", "GrpScene5Tc",
                    function.S5Action, function.S5Action.Colour,
                    EditorTypeNoEditor, Visibility.Collapsed, rowFunctionVm)
            };

            return rowParameters;

        }

        /// <summary>
        /// Makes a group row for a whole option such as an action, scene, sequence step or table
        /// point. The caller's display text goes into ParameterName as given, without Localize.
        /// DictionaryKey is the option's key and the system name is its identifier. No ParameterId,
        /// value or range is set, so the row serves as a parent for children whose owner id equals
        /// parameterKeyId.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId, string parameterKeyId,
            string displayText, FunctionOptionBase parameter, string editorTypeNoEditor, Visibility buttonEditorVisibility,
            RowFunctionViewModel rowFunction)
        {
            var rowParameter = new SubRowFunctionParameterViewModel(rowFunction)
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(parameter),
                ParameterOwnerKeyId = parameterOwnerKeyId,
                ParameterKeyId = parameterKeyId,
                IsGroupRow = true,
                ParameterSystemName = parameter.Identifier.SystemName,
                ParameterEditor = editorTypeNoEditor,
                IsEditButtonVisible = buttonEditorVisibility,
                ParameterName = displayText
            };

            return rowParameter;
        }

        /// <summary>
        /// Makes a group header row. Its DictionaryKey is Grp- followed by the row name, so
        /// NightTime gives Grp-NightTime, and the same name becomes the ParameterKeyId that the
        /// group's rows use as their owner id. No owner, editor, system name or value is set, and
        /// the edit button is Collapsed.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string rowName, string displayText, RowFunctionViewModel rowFunction)
        {
            var rowParameter = new SubRowFunctionParameterViewModel(rowFunction)
            {
                DictionaryKey = "Grp-" + rowName,
                ParameterKeyId = rowName,
                IsGroupRow = true,
                IsEditButtonVisible = Visibility.Collapsed,

                ParameterName = displayText
            };

            return rowParameter;
        }

        /// <summary>
        /// Makes an editable row for one asset inside an option, with a name supplied by the
        /// caller; the asset's own localized name goes to ParameterAdditionalName instead.
        /// DictionaryKey combines the option and the asset, ParameterId is the option's, and the
        /// measure unit is empty when the asset has none. Current and stored value are assigned the
        /// same value before CheckUserChange runs on the finished row.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId, string parameterKeyId,
            FunctionOptionBase parameter, Asset asset, string CustomName,
            string editorType, Visibility visibility, RowFunctionViewModel rowFunction)
        {
            var rowParameter =
            new SubRowFunctionParameterViewModel(rowFunction)
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(parameter, asset),
                ParameterOwnerKeyId = parameterOwnerKeyId,
                ParameterKeyId = parameterKeyId,
                ParameterId = parameter.ParameterId.Value,
                IsGroupRow = false,
                ParameterEditor = editorType,
                IsEditButtonVisible = visibility,
                ParameterSystemName = parameter.Identifier.SystemName,
                ParameterName = CustomName,
                ParameterAdditionalName = asset.LocalizationKey == null ? string.Empty : asset.LocalizationKey.Localize(),
                ParameterMeasureUnit = asset.MeasureUnit == null ? string.Empty : asset.MeasureUnit.SymbolLocalizationKey.Localize()
            };

            // The time editor takes a TimeSpan. An AssetInt's CurrentValue is treated as seconds,
            // and the TimeSpan constructor carries the overflow into minutes and hours, so 90
            // becomes 00:01:30 and 3700 becomes 01:01:40. Any other editor, or an asset that is
            // not an AssetInt, gets the asset's text form.
            if (editorType == EditorTypeTimeEditor && asset is AssetInt)
            {
                var assetTime = asset as AssetInt;
                var time = new System.TimeSpan(0, 0, 0, assetTime.CurrentValue, 0);

                rowParameter.ParameterCurrentValue = rowParameter.ParameterCurrentValueStored = time;
            }
            else
            {
                rowParameter.ParameterCurrentValue = rowParameter.ParameterCurrentValueStored = asset.GetValueAsText();
            }

            // The range is copied only for AssetInt and AssetDouble. For any other asset,
            // ParameterMinValue and ParameterMaxValue keep whatever the new view model starts
            // with.
            if (asset is AssetInt)
            {
                var assetInteger = asset as AssetInt;
                rowParameter.ParameterMinValue = assetInteger.Min;
                rowParameter.ParameterMaxValue = assetInteger.Max;
            }

            else if (asset is AssetDouble)
            {
                var assetDouble = asset as AssetDouble;
                rowParameter.ParameterMinValue = assetDouble.Min;
                rowParameter.ParameterMaxValue = assetDouble.Max;
            }

            // CheckUserChange is called only after current and stored value both hold the same
            // value.
            rowParameter.CheckUserChange();

            return rowParameter;
        }

        /// <summary>
        /// Same as the previous overload except for the name: ParameterName and
        /// ParameterAdditionalName both take the asset's localized key, or an empty string when the
        /// asset has none. The Level and Colour children of scenes, actions and presence use this
        /// overload, so their labels come from the asset.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId, string parameterKeyId,
            FunctionOptionBase parameter, Asset asset, string editorType, Visibility visibility, 
            RowFunctionViewModel rowFunction)
        {
            var rowParameter =
            new SubRowFunctionParameterViewModel(rowFunction)
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(parameter, asset),
                ParameterOwnerKeyId = parameterOwnerKeyId,
                ParameterKeyId = parameterKeyId,
                ParameterId = parameter.ParameterId.Value,
                IsGroupRow = false,
                ParameterEditor = editorType,
                IsEditButtonVisible = visibility,
                ParameterSystemName = parameter.Identifier.SystemName,
                ParameterName = asset.LocalizationKey == null ? string.Empty : asset.LocalizationKey.Localize(),
                ParameterAdditionalName = asset.LocalizationKey == null ? string.Empty : asset.LocalizationKey.Localize(),
                ParameterMeasureUnit = asset.MeasureUnit == null ? string.Empty : asset.MeasureUnit.SymbolLocalizationKey.Localize()
            };

            // As in the previous overload, an integer asset shown in the time editor becomes a
            // TimeSpan of that many seconds; for example 45 becomes 00:00:45.
            if (editorType == EditorTypeTimeEditor && asset is AssetInt)
            {
                var assetTime = asset as AssetInt;
                var time = new System.TimeSpan(0, 0, 0, assetTime.CurrentValue, 0);

                rowParameter.ParameterCurrentValue = rowParameter.ParameterCurrentValueStored = time;
            }
            else
            {
                rowParameter.ParameterCurrentValue = rowParameter.ParameterCurrentValueStored = asset.GetValueAsText();
            }

            if (asset is AssetInt)
            {
                var assetInteger = asset as AssetInt;
                rowParameter.ParameterMinValue = assetInteger.Min;
                rowParameter.ParameterMaxValue = assetInteger.Max;
            }

            else if (asset is AssetDouble)
            {
                var assetDouble = asset as AssetDouble;
                rowParameter.ParameterMinValue = assetDouble.Min;
                rowParameter.ParameterMaxValue = assetDouble.Max;
            }

            rowParameter.CheckUserChange();

            return rowParameter;
        }

        /// <summary>
        /// Makes a row for an integer option. The name comes from the option's localization key,
        /// the unit from Content, and Min and Max are taken from Content in the initializer. In the
        /// time editor the integer is read as seconds, so 600 shows as 00:10:00; other editors get
        /// the text form.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId, string parameterKeyId,
            FunctionOptionInt parameter, string editorType, Visibility visibility, RowFunctionViewModel rowFunction)
        {
            var rowParameter =
                new SubRowFunctionParameterViewModel(rowFunction)
                {
                    DictionaryKey = DictionaryKeyBuilder.GetKey(parameter),
                    ParameterOwnerKeyId = parameterOwnerKeyId,
                    ParameterKeyId = parameterKeyId,
                    ParameterId = parameter.ParameterId.Value,
                    IsGroupRow = false,
                    ParameterEditor = editorType,
                    IsEditButtonVisible = visibility,
                    ParameterSystemName = parameter.Identifier.SystemName,
                    ParameterName = parameter.LocalizationKey == null ? string.Empty : parameter.LocalizationKey.Localize(),
                    ParameterMeasureUnit = parameter.Content.MeasureUnit == null ? string.Empty : parameter.Content.MeasureUnit.SymbolLocalizationKey.Localize(),
                    ParameterMinValue = parameter.Content.Min,
                    ParameterMaxValue = parameter.Content.Max
                };

            if (editorType == EditorTypeTimeEditor && parameter.Content != null)
            {
                var assetTime = parameter.Content;
                var time = new System.TimeSpan(0, 0, 0, assetTime.CurrentValue, 0);
                
                rowParameter.ParameterCurrentValue = rowParameter.ParameterCurrentValueStored = time;
            }
            else
            {
                rowParameter.ParameterCurrentValue = rowParameter.ParameterCurrentValueStored = parameter.Content.GetValueAsText();
            }

            rowParameter.CheckUserChange();

            return rowParameter;
        }

        /// <summary>
        /// Makes a row for a double option. Unlike the integer overload, the value is passed as
        /// Content.Value and not as text, and name, unit and range are assigned after the
        /// initializer.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId, string parameterKeyId,
            FunctionOptionDouble parameter, string editorType, Visibility visibility, RowFunctionViewModel rowFunction)
        {
            var rowParameter =
                new SubRowFunctionParameterViewModel(rowFunction)
                {
                    DictionaryKey = DictionaryKeyBuilder.GetKey(parameter),
                    ParameterOwnerKeyId = parameterOwnerKeyId,
                    ParameterKeyId = parameterKeyId,
                    ParameterId = parameter.ParameterId.Value,
                    IsGroupRow = false,
                    ParameterEditor = editorType,
                    IsEditButtonVisible = visibility,
                    ParameterSystemName = parameter.Identifier.SystemName
                };
            rowParameter.ParameterName = parameter.LocalizationKey == null ? string.Empty : parameter.LocalizationKey.Localize();
            rowParameter.ParameterMeasureUnit = parameter.Content.MeasureUnit == null ? string.Empty : parameter.Content.MeasureUnit.SymbolLocalizationKey.Localize();

            // The raw double goes into both current and stored value, so the spin editor receives
            // a number.
            rowParameter.ParameterCurrentValue = rowParameter.ParameterCurrentValueStored = parameter.Content.Value;
            rowParameter.ParameterMinValue = parameter.Content.Min;
            rowParameter.ParameterMaxValue = parameter.Content.Max;
            rowParameter.CheckUserChange();

            return rowParameter;
        }

        /// <summary>
        /// Makes a row for a boolean option, with Content.Value as both current and stored value
        /// and no range set.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId, string parameterKeyId,
            FunctionOptionBool parameter, string editorType, Visibility visibility, RowFunctionViewModel rowFunction)
        {
            var rowParameter =
                new SubRowFunctionParameterViewModel(rowFunction)
                {
                    DictionaryKey = DictionaryKeyBuilder.GetKey(parameter),
                    ParameterOwnerKeyId = parameterOwnerKeyId,
                    ParameterKeyId = parameterKeyId,
                    ParameterId = parameter.ParameterId.Value,
                    IsGroupRow = false,
                    ParameterEditor = editorType,
                    IsEditButtonVisible = visibility,
                    ParameterSystemName = parameter.Identifier.SystemName,
                    ParameterName = parameter.LocalizationKey == null ? string.Empty : parameter.LocalizationKey.Localize(),
                    ParameterMeasureUnit = parameter.Content.MeasureUnit == null ? string.Empty : parameter.Content.MeasureUnit.SymbolLocalizationKey.Localize()
                };
            rowParameter.ParameterCurrentValue = rowParameter.ParameterCurrentValueStored = parameter.Content.Value;
            rowParameter.CheckUserChange();

            return rowParameter;
        }

        /// <summary>
        /// Lists the live status values for the row, each paired with a label key and a unit:
        /// percentage for the dimmer set point and levels, lux for the constant set point and the
        /// lux readings, mirek for colour, and seconds for timers. Five entries are added whatever
        /// the flags: dimmer set point, master level, energy save timer, disable timer and refresh
        /// timer. IsConstant and IsTc each add three entries, and IsSlave1, IsSlave2, IsVirtualOff
        /// and IsDayNight each add one, so with every flag true the set holds fifteen.
        /// </summary>
        protected static HashSet<SubRowFunctionStateAdditionalViewModel> GetRowsFunctionStateAdditional(FnSmartLight function)
        {
            var rowsState = new HashSet<SubRowFunctionStateAdditionalViewModel>();

            rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.DimmerSet,
                    Keys.Function.Light.SmartLight.Parameter.Status.SetDimmer, Keys.MeasureUnit.Symbol.Percentage));
            // IsConstant adds three entries spread through the list: the constant set point here,
            // the estimated lux and the constant timer further down.
            if (function.SmartLightInfo.IsConstant.Value)
            {
                rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.ConstantSet,
                    Keys.Function.Light.SmartLight.Parameter.Status.SetConstant, Keys.MeasureUnit.Symbol.Lux));
            }
            // IsTc likewise adds three entries: the colour set point here, the current colour
            // level and the colour timer later, all but the timer in mirek.
            if (function.SmartLightInfo.IsTc.Value)
            {
                rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.TcSet,
                                   Keys.Function.Light.SmartLight.Parameter.Status.SetTc, Keys.MeasureUnit.Symbol.Mirek));
            }
            rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.MasterLevel,
                    Keys.Function.Light.SmartLight.Parameter.Status.LevelMaster, Keys.MeasureUnit.Symbol.Percentage));
            if (function.SmartLightInfo.IsSlave1.Value)
            {
                rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.Slave1Level,
                    Keys.Function.Light.SmartLight.Parameter.Status.LevelSlave1, Keys.MeasureUnit.Symbol.Percentage));
            }
            if (function.SmartLightInfo.IsSlave2.Value)
            {
                rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.Slave2Level,
                    Keys.Function.Light.SmartLight.Parameter.Status.LevelSlave2, Keys.MeasureUnit.Symbol.Percentage));
            }
            if (function.SmartLightInfo.IsTc.Value)
            {
                rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.Tc,
                                    Keys.Function.Light.SmartLight.Parameter.Status.LevelTc, Keys.MeasureUnit.Symbol.Mirek));
            }
            if (function.SmartLightInfo.IsVirtualOff.Value)
            {
                rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.LuxCurrent,
                                Keys.Function.Light.SmartLight.Parameter.Status.LuxCurrent, Keys.MeasureUnit.Symbol.Lux));
            }
            if (function.SmartLightInfo.IsConstant.Value)
            {
                rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.LuxEstimated,
                                Keys.Function.Light.SmartLight.Parameter.Status.LuxEstimated, Keys.MeasureUnit.Symbol.Lux));
            }
            if (function.SmartLightInfo.IsDayNight.Value)
            {
                rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.LuxAutomation,
                                Keys.Function.Light.SmartLight.Parameter.Status.LuxAutomaion, Keys.MeasureUnit.Symbol.Lux));
            }
            rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.EnergySaveTimer,
                                Keys.Function.Light.SmartLight.Parameter.Status.TimerEnergySave, Keys.MeasureUnit.Symbol.Sec));
            rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.DisableTimer,
                                Keys.Function.Light.SmartLight.Parameter.Status.TimerDisable, Keys.MeasureUnit.Symbol.Sec));
            if (function.SmartLightInfo.IsConstant.Value)
            {
                rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.ConstantTimer,
                                Keys.Function.Light.SmartLight.Parameter.Status.TimerConstant, Keys.MeasureUnit.Symbol.Sec));
            }
            if (function.SmartLightInfo.IsTc.Value)
            {
                rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.ColourTimer,
                                Keys.Function.Light.SmartLight.Parameter.Status.TimerTc, Keys.MeasureUnit.Symbol.Sec));
            }
            // The refresh timer is added last, after the flag-dependent timers.
            rowsState.Add(GetRowFunctionStateAdditional(function.Status, function.Status.RefreshTimer,
                                Keys.Function.Light.SmartLight.Parameter.Status.TimerRefresh, Keys.MeasureUnit.Symbol.Sec));

            return rowsState;
        }
        #endregion
    }
}
