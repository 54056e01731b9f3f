/*
 * Exposes the diagnostic manager's command objects and echo chart series as properties that notify
 * bindings when they are replaced. Every setter compares the new value with the backing field,
 * stores it, then calls OnPropertyChanged with the property's own name. A view therefore re-reads
 * a property only after a different instance is assigned. ClearChartDataCommand and ConfirmCommand
 * subscribe to this view model's PropertyChanged and act only on the IsWorking name, so notices
 * from these setters pass through them without effect. ClearChartDataCommand calls Clear on the
 * existing series rather than assigning new ones, so clearing never goes through these setters.
 */
using System.Collections.Generic;
using System.Windows;
using AutoMapper;
using DevExpress.Xpf.Core;
using FENTATIA.Localization;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyCounter;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyLine;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests;
using FENTATIA.UI.Controls.CarParkDiagnosticManager;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    #region ViewModel

    public partial class UcCarParkDiagnosticManagerViewModel 
        : BaseViewModel, ILiveSubscriber
    {
        #region Properties
        #region Commands

        /// <summary>
        /// Backing field of ApplyFilters. Like every field in this file it starts null, so a
        /// binding that reads the property before anything assigns it gets no command.
        /// </summary>
        private ApplyFiltersCommand applyFilters;
        /// <summary>
        /// Commands are kept as settable properties rather than read-only fields so a command can
        /// be replaced after construction. The view then rebinds through the property-change
        /// notice.
        /// </summary>
        public ApplyFiltersCommand ApplyFilters
        {
            // The getter only returns the stored reference. It creates nothing and raises nothing,
            // so a binding can read the property with no side effect.
            get { return applyFilters; }
            // The setter does no thread dispatching of its own. The compare, the store and the
            // OnPropertyChanged call all run on the caller's thread, and any marshalling to the UI
            // thread is left to OnPropertyChanged.
            set
            {
                // Every setter in this class follows the same rule: static object.Equals returns
                // early when the new value equals the stored one, so no property-change notice is
                // raised. For these command types that is reference equality unless the type
                // overrides Equals. Assigning the same instance again is therefore silent. Two
                // nulls count as equal, so clearing an already null command is silent too.
                if (Equals(applyFilters, value))
                {
                    return;
                }
                // The field is written before the notice is raised, so a handler that reads the
                // property back sees the new value. Swapping these two lines would hand listeners
                // the old command.
                applyFilters = value;
                // nameof keeps the notice name tied to the property during renames. A hand-typed
                // string that drifted from the property name would leave bindings showing the old
                // command with no error at runtime.
                OnPropertyChanged(nameof(ApplyFilters));
            }
        }

        /// <summary>
        /// Backing field of UpdateDiagnostic, which holds a RefreshModuleDiagnosticCommand. The
        /// property name and the type name differ; bindings and the notice raised below use the
        /// property name UpdateDiagnostic.
        /// </summary>
        private RefreshModuleDiagnosticCommand updateDiagnostic;
        /// <summary>
        /// When a command is replaced, the old instance is no longer referenced here. Anything that
        /// command was still holding stays alive as long as something else references it.
        /// </summary>
        public RefreshModuleDiagnosticCommand UpdateDiagnostic
        {
            get { return updateDiagnostic; }
            set
            {
                // Worked trace: with updateDiagnostic holding command R1, assigning R1 again
                // returns on the next line and raises nothing. Assigning a new R2 stores R2 and
                // raises one notice named UpdateDiagnostic. Assigning null after that stores null
                // and raises one more.
                if (Equals(updateDiagnostic, value))
                {
                    return;
                }
                updateDiagnostic = value;
                OnPropertyChanged(nameof(UpdateDiagnostic));
            }
        }

        /// <summary>
        /// ColorTable is a separate command from ApplyLineColorTable and ApplyCounterColorTable
        /// further down. Each of the three has its own field and notice, so replacing one leaves
        /// the other two bound as before.
        /// </summary>
        private ColorTableCommand colorTable;
        public ColorTableCommand ColorTable
        {
            get { return colorTable; }
            set
            {
                if (Equals(colorTable, value))
                {
                    return;
                }
                colorTable = value;
                OnPropertyChanged(nameof(ColorTable));
            }
        }

        /// <summary>
        /// ClearDiagnosticData holds a ClearModuleInErrorListCommand and sits beside
        /// AddInErrorSelectedModules. The two are independent properties: replacing one raises a
        /// notice for that name only, and the other binding keeps its command.
        /// </summary>
        private ClearModuleInErrorListCommand clearDiagnosticData;
        public ClearModuleInErrorListCommand ClearDiagnosticData
        {
            get { return clearDiagnosticData; }
            set
            {
                if (Equals(clearDiagnosticData, value))
                {
                    return;
                }
                clearDiagnosticData = value;
                OnPropertyChanged(nameof(ClearDiagnosticData));
            }
        }

        private AddInErrorSelectedModulesCommand addInErrorSelectedModules;
        public AddInErrorSelectedModulesCommand AddInErrorSelectedModules
        {
            get { return addInErrorSelectedModules; }
            set
            {
                if (Equals(addInErrorSelectedModules, value))
                {
                    return;
                }
                addInErrorSelectedModules = value;
                OnPropertyChanged(nameof(AddInErrorSelectedModules));
            }
        }

        /// <summary>
        /// ApplyFiltersDiagnostic is declared with a different type from ApplyFilters, so the
        /// compiler keeps either property from being given the other's command.
        /// </summary>
        private ApplyFiltersDiagnosticCommand applyFiltersDiagnostic;
        public ApplyFiltersDiagnosticCommand ApplyFiltersDiagnostic
        {
            get { return applyFiltersDiagnostic; }
            set
            {
                if (Equals(applyFiltersDiagnostic, value))
                {
                    return;
                }
                applyFiltersDiagnostic = value;
                OnPropertyChanged(nameof(ApplyFiltersDiagnostic));
            }
        }

        /// <summary>
        /// ClearChartDataCommand subscribes to this view model's PropertyChanged in its
        /// constructor. When this property receives a new instance, the old one stays attached to
        /// that event until its DeregisterEvents is called. Until then it keeps reacting to
        /// IsWorking notices and stays reachable from this view model.
        /// </summary>
        private ClearChartDataCommand cmdClearChartData;
        public ClearChartDataCommand CmdClearChartData
        {
            get { return cmdClearChartData; }
            set
            {
                if (Equals(cmdClearChartData, value))
                {
                    return;
                }
                cmdClearChartData = value;
                // The notice carries the name CmdClearChartData. The command's own handler
                // compares names with IsWorking only, so swapping the command does not make the
                // old or new instance raise CanExecuteChanged.
                OnPropertyChanged(nameof(CmdClearChartData));
            }
        }

        private UpdateEchoMaskCommand cmdUpdateEchoMask;
        public UpdateEchoMaskCommand CmdUpdateEchoMask
        {
            get { return cmdUpdateEchoMask; }
            set
            {
                if (Equals(cmdUpdateEchoMask, value))
                {
                    return;
                }
                cmdUpdateEchoMask = value;
                OnPropertyChanged(nameof(CmdUpdateEchoMask));
            }
        }

        /// <summary>
        /// The property name CmdUpdateCustomEchoMask does not follow its type name
        /// GetCustomEchoMaskCommand. XAML bindings and the notice below both use the property name,
        /// not the type name.
        /// </summary>
        private GetCustomEchoMaskCommand cmdUpdateCustomEchoMask;
        public GetCustomEchoMaskCommand CmdUpdateCustomEchoMask
        {
            get { return cmdUpdateCustomEchoMask; }
            set
            {
                if (Equals(cmdUpdateCustomEchoMask, value))
                {
                    return;
                }
                cmdUpdateCustomEchoMask = value;
                OnPropertyChanged(nameof(CmdUpdateCustomEchoMask));
            }
        }

        /// <summary>
        /// CmdSetCustomEchoMask and CmdUpdateCustomEchoMask are separate fields. Assigning one
        /// neither assigns nor notifies the other, so code that replaces both has to set each
        /// property.
        /// </summary>
        private SetCustomEchoMaskCommand cmdSetCustomEchoMask;
        public SetCustomEchoMaskCommand CmdSetCustomEchoMask
        {
            get { return cmdSetCustomEchoMask; }
            set
            {
                if (Equals(cmdSetCustomEchoMask, value))
                {
                    return;
                }
                cmdSetCustomEchoMask = value;
                OnPropertyChanged(nameof(CmdSetCustomEchoMask));
            }
        }

        /// <summary>
        /// The property is spelled CmdOverrideContextMenuVacantDistanceCommand, while its type has
        /// Current in the middle. nameof passes the property spelling to the notice, and a binding
        /// path must match that spelling exactly.
        /// </summary>
        private OverrideContextMenuCurrentVacantDistanceCommand cmdOverrideContextMenuVacantDistanceCommand;
        public OverrideContextMenuCurrentVacantDistanceCommand CmdOverrideContextMenuVacantDistanceCommand
        {
            get { return cmdOverrideContextMenuVacantDistanceCommand; }
            set
            {
                if (Equals(cmdOverrideContextMenuVacantDistanceCommand, value))
                {
                    return;
                }
                cmdOverrideContextMenuVacantDistanceCommand = value;
                OnPropertyChanged(nameof(CmdOverrideContextMenuVacantDistanceCommand));
            }
        }

        /// <summary>
        /// SetGlobalVacantDistance is a separate command from the per-line and per-counter vacant
        /// distance commands. Setting one of them does not set the others.
        /// </summary>
        private SetGlobalVacantDistanceCommand setGlobalVacantDistance;
        public SetGlobalVacantDistanceCommand SetGlobalVacantDistance
        {
            get { return setGlobalVacantDistance; }
            set
            {
                if (Equals(setGlobalVacantDistance, value))
                {
                    return;
                }
                setGlobalVacantDistance = value;
                OnPropertyChanged(nameof(SetGlobalVacantDistance));
            }
        }

        private CopyToClipboard cmdCopyToClipboard;
        /// <summary>
        /// The clipboard command type carries no Command suffix, unlike the others, but it follows
        /// the same setter rule.
        /// </summary>
        public CopyToClipboard CmdCopyToClipboard
        {
            get { return cmdCopyToClipboard; }
            set
            {
                if (Equals(cmdCopyToClipboard, value))
                {
                    return;
                }
                cmdCopyToClipboard = value;
                OnPropertyChanged(nameof(CmdCopyToClipboard));
            }
        }

        /// <summary>
        /// WriteData carries no Cmd prefix, unlike CmdCopyToClipboard above and CmdLoadFromExcel
        /// below. Binding paths must use each name exactly as declared, since that is also the name
        /// the notice reports.
        /// </summary>
        private WriteDataCommand writeData;
        public WriteDataCommand WriteData
        {
            get { return writeData; }
            set
            {
                if (Equals(writeData, value))
                {
                    return;
                }
                writeData = value;
                OnPropertyChanged(nameof(WriteData));
            }
        }

        /// <summary>
        /// The line commands run from ApplyLineSelectedMode to ApplyLineColorTable, one property
        /// per setting, each with its own field and notice. ApplyLineSettingsToAll is declared
        /// after them.
        /// </summary>
        private ApplyLineSelectedModeCommand applyLineSelectedMode;
        public ApplyLineSelectedModeCommand ApplyLineSelectedMode
        {
            get { return applyLineSelectedMode; }
            set
            {
                if (Equals(applyLineSelectedMode, value))
                {
                    return;
                }
                // Worked trace: with the field null, assigning a new ApplyLineSelectedModeCommand
                // stores it and raises one ApplyLineSelectedMode notice. The other line properties
                // keep their values and raise nothing.
                applyLineSelectedMode = value;
                OnPropertyChanged(nameof(ApplyLineSelectedMode));
            }
        }

        private ApplyLineSelectedBayWidthCommand applyLineSelectedBayWidth;
        public ApplyLineSelectedBayWidthCommand ApplyLineSelectedBayWidth
        {
            get { return applyLineSelectedBayWidth; }
            set
            {
                if (Equals(applyLineSelectedBayWidth, value))
                {
                    return;
                }
                applyLineSelectedBayWidth = value;
                OnPropertyChanged(nameof(ApplyLineSelectedBayWidth));
            }
        }

        private ApplyLineMainPeakCommand applyLineMainPeak;
        public ApplyLineMainPeakCommand ApplyLineMainPeak
        {
            get { return applyLineMainPeak; }
            set
            {
                if (Equals(applyLineMainPeak, value))
                {
                    return;
                }
                applyLineMainPeak = value;
                OnPropertyChanged(nameof(ApplyLineMainPeak));
            }
        }

        private ApplyLineCalLimitCommand applyLineCalLimit;
        public ApplyLineCalLimitCommand ApplyLineCalLimit
        {
            get { return applyLineCalLimit; }
            set
            {
                if (Equals(applyLineCalLimit, value))
                {
                    return;
                }
                applyLineCalLimit = value;
                OnPropertyChanged(nameof(ApplyLineCalLimit));
            }
        }

        private ApplyLineSelectedFiltersCommand applyLineSelectedFilters;
        public ApplyLineSelectedFiltersCommand ApplyLineSelectedFilters
        {
            get { return applyLineSelectedFilters; }
            set
            {
                if (Equals(applyLineSelectedFilters, value))
                {
                    return;
                }
                applyLineSelectedFilters = value;
                OnPropertyChanged(nameof(ApplyLineSelectedFilters));
            }
        }

        private ApplyLinePeaksZoneCommand applyLinePeaksZone;
        public ApplyLinePeaksZoneCommand ApplyLinePeaksZone
        {
            get { return applyLinePeaksZone; }
            set
            {
                if (Equals(applyLinePeaksZone, value))
                {
                    return;
                }
                applyLinePeaksZone = value;
                OnPropertyChanged(nameof(ApplyLinePeaksZone));
            }
        }

        private ApplyLinePeaksLimitCommand applyLinePeaksLimit;
        public ApplyLinePeaksLimitCommand ApplyLinePeaksLimit
        {
            get { return applyLinePeaksLimit; }
            set
            {
                if (Equals(applyLinePeaksLimit, value))
                {
                    return;
                }
                applyLinePeaksLimit = value;
                OnPropertyChanged(nameof(ApplyLinePeaksLimit));
            }
        }

        private ApplyLineVacantDistanceCommand applyLineVacantDistance;
        public ApplyLineVacantDistanceCommand ApplyLineVacantDistance
        {
            get { return applyLineVacantDistance; }
            set
            {
                if (Equals(applyLineVacantDistance, value))
                {
                    return;
                }
                applyLineVacantDistance = value;
                OnPropertyChanged(nameof(ApplyLineVacantDistance));
            }
        }

        private ApplyLineOccupiedThresholdCommand applyLineOccupiedThreshold;
        public ApplyLineOccupiedThresholdCommand ApplyLineOccupiedThreshold
        {
            get { return applyLineOccupiedThreshold; }
            set
            {
                if (Equals(applyLineOccupiedThreshold, value))
                {
                    return;
                }
                applyLineOccupiedThreshold = value;
                OnPropertyChanged(nameof(ApplyLineOccupiedThreshold));
            }
        }

        /// <summary>
        /// ApplyLineMaxDistance and ApplyCounterMaxDistance are unrelated fields. Replacing the
        /// line one leaves the counter one and its bindings unchanged.
        /// </summary>
        private ApplyLineMaxDistanceCommand applyLineMaxDistance;
        public ApplyLineMaxDistanceCommand ApplyLineMaxDistance
        {
            get { return applyLineMaxDistance; }
            set
            {
                if (Equals(applyLineMaxDistance, value))
                {
                    return;
                }
                applyLineMaxDistance = value;
                OnPropertyChanged(nameof(ApplyLineMaxDistance));
            }
        }

        private ApplyLineColorTableCommand applyLineColorTable;
        public ApplyLineColorTableCommand ApplyLineColorTable
        {
            get { return applyLineColorTable; }
            set
            {
                if (Equals(applyLineColorTable, value))
                {
                    return;
                }
                applyLineColorTable = value;
                OnPropertyChanged(nameof(ApplyLineColorTable));
            }
        }

        private ApplyLineSettingsToAllCommand applyLineSettingsToAll;
        /// <summary>
        /// The "to all" command for lines is a separate property from the per-setting line
        /// commands, so each of them must be assigned on its own.
        /// </summary>
        public ApplyLineSettingsToAllCommand ApplyLineSettingsToAll
        {
            get { return applyLineSettingsToAll; }
            set
            {
                if (Equals(applyLineSettingsToAll, value))
                {
                    return;
                }
                applyLineSettingsToAll = value;
                OnPropertyChanged(nameof(ApplyLineSettingsToAll));
            }
        }

        /// <summary>
        /// ClearDuplineRequestData is declared between the line and counter groups but belongs to
        /// neither. It has its own field and notice, and SendSmartDupline further down is stored
        /// separately from it.
        /// </summary>
        private ClearDuplineRequestDataCommand clearDuplineRequestData;
        public ClearDuplineRequestDataCommand ClearDuplineRequestData
        {
            get { return clearDuplineRequestData; }
            set
            {
                if (Equals(clearDuplineRequestData, value))
                {
                    return;
                }
                clearDuplineRequestData = value;
                OnPropertyChanged(nameof(ClearDuplineRequestData));
            }
        }

        private ApplyCounterSelectedFiltersCommand applyCounterSelectedFilters;
        /// <summary>
        /// The counter commands follow the same order and the same equality rule as the line
        /// commands. Keep the two groups in step when adding a setting so that lines and counters
        /// expose the same set of commands.
        /// </summary>
        public ApplyCounterSelectedFiltersCommand ApplyCounterSelectedFilters
        {
            get { return applyCounterSelectedFilters; }
            set
            {
                if (Equals(applyCounterSelectedFilters, value))
                {
                    return;
                }
                applyCounterSelectedFilters = value;
                OnPropertyChanged(nameof(ApplyCounterSelectedFilters));
            }
        }

        /// <summary>
        /// The counter properties are declared in a different order from the line ones, and none of
        /// them corresponds to ApplyLineSelectedMode. Match a line command to its counter command
        /// by name rather than by position in this file.
        /// </summary>
        private ApplyCounterPeaksLimitCommand applyCounterPeaksLimit;
        public ApplyCounterPeaksLimitCommand ApplyCounterPeaksLimit
        {
            get { return applyCounterPeaksLimit; }
            set
            {
                if (Equals(applyCounterPeaksLimit, value))
                {
                    return;
                }
                applyCounterPeaksLimit = value;
                OnPropertyChanged(nameof(ApplyCounterPeaksLimit));
            }
        }

        private ApplyCounterVacantDistanceCommand applyCounterVacantDistance;
        public ApplyCounterVacantDistanceCommand ApplyCounterVacantDistance
        {
            get { return applyCounterVacantDistance; }
            set
            {
                if (Equals(applyCounterVacantDistance, value))
                {
                    return;
                }
                applyCounterVacantDistance = value;
                OnPropertyChanged(nameof(ApplyCounterVacantDistance));
            }
        }

        private ApplyCounterOccupiedThresholdCommand applyCounterOccupiedThreshold;
        public ApplyCounterOccupiedThresholdCommand ApplyCounterOccupiedThreshold
        {
            get { return applyCounterOccupiedThreshold; }
            set
            {
                if (Equals(applyCounterOccupiedThreshold, value))
                {
                    return;
                }
                applyCounterOccupiedThreshold = value;
                OnPropertyChanged(nameof(ApplyCounterOccupiedThreshold));
            }
        }

        private ApplyCounterColorTableCommand applyCounterColorTable;
        public ApplyCounterColorTableCommand ApplyCounterColorTable
        {
            get { return applyCounterColorTable; }
            set
            {
                if (Equals(applyCounterColorTable, value))
                {
                    return;
                }
                applyCounterColorTable = value;
                OnPropertyChanged(nameof(ApplyCounterColorTable));
            }
        }

        private ApplyCounterSettingsToAllCommand applyCounterSettingsToAll;
        /// <summary>
        /// The counter "to all" command mirrors the line one but is stored separately. Replacing
        /// the line version does not affect this one.
        /// </summary>
        public ApplyCounterSettingsToAllCommand ApplyCounterSettingsToAll
        {
            get { return applyCounterSettingsToAll; }
            set
            {
                if (Equals(applyCounterSettingsToAll, value))
                {
                    return;
                }
                applyCounterSettingsToAll = value;
                OnPropertyChanged(nameof(ApplyCounterSettingsToAll));
            }
        }

        private ApplyCounterMaxDistanceCommand applyCounterMaxDistance;
        public ApplyCounterMaxDistanceCommand ApplyCounterMaxDistance
        {
            get { return applyCounterMaxDistance; }
            set
            {
                if (Equals(applyCounterMaxDistance, value))
                {
                    return;
                }
                applyCounterMaxDistance = value;
                OnPropertyChanged(nameof(ApplyCounterMaxDistance));
            }
        }

        private ApplyCounterSelectedBayWidthCommand applyCounterSelectedBayWidth;
        public ApplyCounterSelectedBayWidthCommand ApplyCounterSelectedBayWidth
        {
            get { return applyCounterSelectedBayWidth; }
            set
            {
                if (Equals(applyCounterSelectedBayWidth, value))
                {
                    return;
                }
                applyCounterSelectedBayWidth = value;
                OnPropertyChanged(nameof(ApplyCounterSelectedBayWidth));
            }
        }

        private ApplyCounterPeaksZoneCommand applyCounterPeaksZone;
        public ApplyCounterPeaksZoneCommand ApplyCounterPeaksZone
        {
            get { return applyCounterPeaksZone; }
            set
            {
                if (Equals(applyCounterPeaksZone, value))
                {
                    return;
                }
                applyCounterPeaksZone = value;
                OnPropertyChanged(nameof(ApplyCounterPeaksZone));
            }
        }

        private ApplyCounterCalLimitCommand applyCounterCalLimit;
        public ApplyCounterCalLimitCommand ApplyCounterCalLimit
        {
            get { return applyCounterCalLimit; }
            set
            {
                if (Equals(applyCounterCalLimit, value))
                {
                    return;
                }
                applyCounterCalLimit = value;
                OnPropertyChanged(nameof(ApplyCounterCalLimit));
            }
        }

        private ApplyCounterMainPeakCommand applyCounterMainPeak;
        public ApplyCounterMainPeakCommand ApplyCounterMainPeak
        {
            get { return applyCounterMainPeak; }
            set
            {
                if (Equals(applyCounterMainPeak, value))
                {
                    return;
                }
                applyCounterMainPeak = value;
                OnPropertyChanged(nameof(ApplyCounterMainPeak));
            }
        }

        private SendSmartDuplineCommand sendSmartDupline;
        /// <summary>
        /// Like every other command here, this property raises a notice only when a different
        /// instance is assigned. Re-assigning the current command does not prompt the view to
        /// re-query it.
        /// </summary>
        public SendSmartDuplineCommand SendSmartDupline
        {
            get { return sendSmartDupline; }
            set
            {
                if (Equals(sendSmartDupline, value))
                {
                    return;
                }
                sendSmartDupline = value;
                OnPropertyChanged(nameof(SendSmartDupline));
            }
        }

        private LoadFromExcelCommand cmdLoadFromExcel;
        /// <summary>
        /// Loading from Excel and generating the charts file are separate command instances. Either
        /// one may be null until it is assigned, and a binding must allow for that.
        /// </summary>
        public LoadFromExcelCommand CmdLoadFromExcel
        {
            get { return cmdLoadFromExcel; }
            set
            {
                if (Equals(cmdLoadFromExcel, value))
                {
                    return;
                }
                // Assigning null when a command is stored passes the Equals check, clears the
                // field and raises a CmdLoadFromExcel notice. The bound control is then given a
                // null command.
                cmdLoadFromExcel = value;
                OnPropertyChanged(nameof(CmdLoadFromExcel));
            }
        }

        /// <summary>
        /// Backing field typed GenerateChartsFileCommand. Like the others it starts null, and the
        /// declarations after it move from commands to chart data.
        /// </summary>
        private GenerateChartsFileCommand cmdGenerateChartsFile;
        #endregion

        /// <summary>
        /// Array series field. Like the image series below and every mask series, it starts null
        /// until a collection is assigned.
        /// </summary>
        private AsyncObservableCollection<EchoData> echoArrayGraphsValues;
        private AsyncObservableCollection<EchoData> echoImageGraphsValues;
        /// <summary>
        /// The mask series A to G, Height, MaxDistance and Main are separate properties, each with
        /// its own notice. Replacing one series leaves the others untouched. Code that rebuilds a
        /// full mask has to assign each series it means to change.
        /// </summary>
        private AsyncObservableCollection<EchoData> echoMaskGraphsValuesA;
        /// <summary>
        /// ClearChartDataCommand.Execute calls Clear on this series with no null check, so it must
        /// hold a collection whenever that command can run. Clear goes to the collection itself, so
        /// neither this setter nor its notice takes part in clearing.
        /// </summary>
        public AsyncObservableCollection<EchoData> EchoMaskGraphsValuesA
        {
            // The getter hands out the live collection. Code that adds or removes points changes
            // what a bound chart shows without passing through the setter below.
            get { return echoMaskGraphsValuesA; }
            set
            {
                if (Equals(echoMaskGraphsValuesA, value))
                {
                    return;
                }
                echoMaskGraphsValuesA = value;
                // Worked trace: series A holds a collection of 500 points and a new empty
                // collection is assigned. The new one is stored, and one EchoMaskGraphsValuesA
                // notice lets a bound chart switch source. Calling Clear on the old collection
                // instead keeps the same instance and raises nothing from this setter.
                OnPropertyChanged(nameof(EchoMaskGraphsValuesA));
            }
        }
        
        /// <summary>
        /// Series B has its own field and notice like A, and the null precondition that
        /// ClearChartDataCommand places on A applies to B as well.
        /// </summary>
        private AsyncObservableCollection<EchoData> echoMaskGraphsValuesB;
        public AsyncObservableCollection<EchoData> EchoMaskGraphsValuesB
        {
            get { return echoMaskGraphsValuesB; }
            set
            {
                if (Equals(echoMaskGraphsValuesB, value))
                {
                    return;
                }
                echoMaskGraphsValuesB = value;
                OnPropertyChanged(nameof(EchoMaskGraphsValuesB));
            }
        }
        
        /// <summary>
        /// ClearChartDataCommand clears the mask series in the order A to G, then Height, Main and
        /// MaxDistance, each with no null check. A null one throws NullReferenceException at that
        /// point, after the earlier series have already been cleared.
        /// </summary>
        private AsyncObservableCollection<EchoData> echoMaskGraphsValuesC;
        public AsyncObservableCollection<EchoData> EchoMaskGraphsValuesC
        {
            get { return echoMaskGraphsValuesC; }
            set
            {
                if (Equals(echoMaskGraphsValuesC, value))
                {
                    return;
                }
                echoMaskGraphsValuesC = value;
                OnPropertyChanged(nameof(EchoMaskGraphsValuesC));
            }
        }
        
        private AsyncObservableCollection<EchoData> echoMaskGraphsValuesD;
        public AsyncObservableCollection<EchoData> EchoMaskGraphsValuesD
        {
            get { return echoMaskGraphsValuesD; }
            set
            {
                if (Equals(echoMaskGraphsValuesD, value))
                {
                    return;
                }
                echoMaskGraphsValuesD = value;
                OnPropertyChanged(nameof(EchoMaskGraphsValuesD));
            }
        }

        /// <summary>
        /// Replacing series E leaves D and F as they were. A chart bound to E re-reads its source,
        /// and charts bound to the other series get no notice.
        /// </summary>
        private AsyncObservableCollection<EchoData> echoMaskGraphsValuesE;
        public AsyncObservableCollection<EchoData> EchoMaskGraphsValuesE
        {
            get { return echoMaskGraphsValuesE; }
            set
            {
                if (Equals(echoMaskGraphsValuesE, value))
                {
                    return;
                }
                echoMaskGraphsValuesE = value;
                OnPropertyChanged(nameof(EchoMaskGraphsValuesE));
            }
        }
        
        private AsyncObservableCollection<EchoData> echoMaskGraphsValuesF;
        public AsyncObservableCollection<EchoData> EchoMaskGraphsValuesF
        {
            get { return echoMaskGraphsValuesF; }
            set
            {
                if (Equals(echoMaskGraphsValuesF, value))
                {
                    return;
                }
                echoMaskGraphsValuesF = value;
                OnPropertyChanged(nameof(EchoMaskGraphsValuesF));
            }
        }
        
        private AsyncObservableCollection<EchoData> echoMaskGraphsValuesG;
        public AsyncObservableCollection<EchoData> EchoMaskGraphsValuesG
        {
            get { return echoMaskGraphsValuesG; }
            set
            {
                if (Equals(echoMaskGraphsValuesG, value))
                {
                    return;
                }
                echoMaskGraphsValuesG = value;
                OnPropertyChanged(nameof(EchoMaskGraphsValuesG));
            }
        }

        /// <summary>
        /// Height follows the same equality and notice rule as the lettered mask series above.
        /// </summary>
        private AsyncObservableCollection<EchoData> echoMaskGraphsValuesHeight;
        public AsyncObservableCollection<EchoData> EchoMaskGraphsValuesHeight
        {
            get { return echoMaskGraphsValuesHeight; }
            set
            {
                if (Equals(echoMaskGraphsValuesHeight, value))
                {
                    return;
                }
                // Height is stored the same way as the lettered series. ClearChartDataCommand also
                // clears it without a null check, between G and Main.
                echoMaskGraphsValuesHeight = value;
                OnPropertyChanged(nameof(EchoMaskGraphsValuesHeight));
            }
        }

        /// <summary>
        /// Assigning null here raises a notice when a series was set before, so anything bound to
        /// this property has to cope with a null source.
        /// </summary>
        private AsyncObservableCollection<EchoData> echoMaskGraphsValuesMaxDistance;
        /// <summary>
        /// Main mask series field. It starts null, and ClearChartDataCommand clears the Main series
        /// with no null check, so a collection must be in place before that command can run.
        /// </summary>
        private AsyncObservableCollection<EchoData> echoMaskGraphsValuesMain;
        /// <summary>
        /// Raw chart values as int-to-int maps, kept apart from the display series.
        /// ClearChartDataCommand clears them last and through a null-conditional call, so unlike
        /// the series they may stay null without that command failing.
        /// </summary>
        private IDictionary<int, int> echoImageGraphsRaw;
        private IDictionary<int, int> echoMaskGraphsRaw;
        /// <summary>
        /// echoArrayGraphsRaw is declared last, yet ClearChartDataCommand clears the array raw map
        /// first of the three, ahead of the image and mask maps.
        /// </summary>
        private IDictionary<int, int> echoArrayGraphsRaw;
        #endregion
    }

    #endregion
}
