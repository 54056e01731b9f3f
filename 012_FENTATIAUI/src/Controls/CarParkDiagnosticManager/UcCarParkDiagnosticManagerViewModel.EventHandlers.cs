/*
 * Turns notifications from the car park controller and its modules into state on this view model,
 * which the diagnostic view binds to. The notifications cover connection and busy state, module
 * error and status flags, live signals, Smart Dupline command traffic and echo image, array and
 * mask chart data. SensorsSource is the shared module list that the handlers search by id.
 * Selection counts and lookups use only checked entries whose ParentId is not -1, and the first of
 * those in lane, line and position order sets the chart title and mask lines. Modules are resolved
 * through CurrInstallation by uid and through the CarParkLlpManager singleton by token, and chart
 * file generation resumes through CmdGenerateChartsFile when an echo file generation event
 * arrives.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement;

using System;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.IO.RemoteCommands.Notifications;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.Model.Extensions;
using FENTATIA.IO.LiveSignals;
using FENTATIA.IO;
using FENTATIA.Model.Functions;
using System.Linq;
using FENTATIA.UI.Common;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.Events;
using System.Globalization;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;
using FENTATIA.Model.Common;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Events;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;
using System.Windows.Media.Animation;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    public partial class UcCarParkDiagnosticManagerViewModel : BaseViewModel, FENTATIA.Model.Interfaces.ILiveSubscriber
    {
        /// <summary>
        /// Indexed by uid; each lookup here casts the result with "as" to IModule or ISignal, so an
        /// entry of another type gives null.
        /// </summary>
        private FENTATIA.Model.Installation.Installation CurrInstallation { get; }
        public GenerateChartsFileCommand CmdGenerateChartsFile { get; set; }
        public AsyncObservableCollection<EchoData> EchoArrayGraphsValues { get; set; }
        public AsyncObservableCollection<EchoData> EchoImageGraphsValues { get; set; }
        public AsyncObservableCollection<EchoData> EchoMaskGraphsValuesMaxDistance { get; set; }
        public AsyncObservableCollection<EchoData> EchoMaskGraphsValuesMain { get; set; }
        /// <summary>
        /// The three raw dictionaries are replaced as a whole by the echo update handlers; they are
        /// never merged with earlier data.
        /// </summary>
        public IDictionary<int, int> EchoImageGraphsRaw { get; set; }
        public IDictionary<int, int> EchoMaskGraphsRaw { get; set; }
        public IDictionary<int, int> EchoArrayGraphsRaw { get; set; }
        /// <summary>
        /// The handlers in this file read and update entries of this list but never add or remove
        /// them.
        /// </summary>
        public AsyncObservableCollection<ModuleData> SensorsSource { get; set; }
        public AsyncObservableCollection<DiagnosticModuleData> DiagnosticErrorSource { get; set; }
        /// <summary>
        /// Recomputed from SensorsSource after checks change, so it can lag if entries are checked
        /// without an update call.
        /// </summary>
        public int NumberOfSelectedModule { get; set; }
        /// <summary>
        /// Replaced with a new list on each recount; earlier references keep the old selection.
        /// </summary>
        public List<ModuleData> CheckedModules { get; set; }
        public bool IsControllerConnected { get; set; }
        public bool IsWorking { get; set; }
        /// <summary>
        /// Backing field of IsUpdatingByModuleNotify; write through the property so that change
        /// notifications are raised.
        /// </summary>
        private bool isUpdatingByModuleNotify;
        public string ChartTitle { get; set; }
        public string AdditionalChartLabel { get; set; }
        /// <summary>
        /// Log text that both Smart Dupline handlers append to; neither of them resets it.
        /// </summary>
        public string TextBlockDuplineCommands { get; set; }
        public string SmartDuplineErrorCount { get; set; }

        /// <summary>
        /// Written to ModuleDataStatus after a module's data is reloaded in UpdateModuleProperties.
        /// </summary>
        public const int ModuleAlignByField = 11;
        public bool EnableLocalCalibration { get; set; }
        public double VacantDistance { get; set; }

        /// <summary>
        /// SdResponse1 to SdResponse5 are overwritten together from each
        /// SendSmartDuplineEventModel.
        /// </summary>
        public int SdResponse1 { get; set; }

        public int SdResponse2 { get; set; }

        public int SdResponse3 { get; set; }

        public int SdResponse4 { get; set; }

        public int SdResponse5 { get; set; }
        public string EchoArrayDistanceMeasurement { get; set; }

        /// <summary>
        /// Unchecks modules through SetIsCheckedWithoutNotify, so no per-module check notifications
        /// fire. An owner of -1 clears every checked child, and any other value clears only
        /// children of that parent. Example: 3 children of parent 5 and 2 of parent 8 are checked,
        /// so owner 5 leaves a count of 2. The count is then rebuilt and IsWorking is cleared.
        /// </summary>
        private void UnCheckAllModulesThread(int owner)
        {
            if (owner == -1)
            {
                foreach (var m in SensorsSource.Where(p => p.ParentId != -1 && p.IsChecked))
                {
                    m.SetIsCheckedWithoutNotify(false);
                }
            }
            else
            {
                foreach (var m in SensorsSource.Where(p => p.ParentId == owner && p.IsChecked))
                {
                    m.SetIsCheckedWithoutNotify(false);
                }
            }
            // UpdateNumberOfSelectedModules repeats this count and also refreshes CheckedModules,
            // so both lines are needed to keep the two in step.
            this.NumberOfSelectedModule = SensorsSource.Where(p => p.ParentId != -1 && p.IsChecked).Count();
            UpdateNumberOfSelectedModules();
            this.IsWorking = false;
        }

        public int GetFirstSelectedModuleId()
        {
            var modulesSelected = SensorsSource.OrderBy(c => c.Lane).ThenBy(c => c.Line).ThenBy(c => c.Position).Where(p => p.ParentId != -1 && p.IsChecked).ToList();
            if (modulesSelected.Any())
            {
                var firstModule = modulesSelected.FirstOrDefault();
                if (firstModule != null)
                {
                    return firstModule.Id;
                }
                return -1;
            }
            return -1;

        }

        /// <summary>
        /// Ids come back in SensorsSource order, not in the lane, line and position order of
        /// GetFirstSelectedModuleId.
        /// </summary>
        public List<int> GetSelectedModules()
        {
            return SensorsSource.Where(p => p.ParentId != -1 && p.IsChecked).ToList().Select(modSelected => modSelected.Id).ToList();
        }

        /// <summary>
        /// Only entries still checked in the diagnostic error list are returned.
        /// </summary>
        public List<DiagnosticModuleData> GetInDiagnosticErrorModules()
        {
            return DiagnosticErrorSource.Where(p => p.IsChecked).ToList();
        }

        /// <summary>
        /// Clears the max distance line first, so a module that is not a car park sensor or
        /// counter, or has no matching entry or options, leaves it empty. Only the entry flagged
        /// IsFirstModule sets local calibration, vacant distance and the chart lines. Sensors use
        /// MaxDistance and OccupiedThreshold, and counters use PeakThreshold and DetectThreshold
        /// for the same roles.
        /// </summary>
        private void UpdateModuleProperties(IModule module)
        {
            EchoMaskGraphsValuesMaxDistance.Clear();
            if (module.PartNumber.IsCarParkSensorModule())
            {
                CarParkLaneModuleOptions carparkOptions = module.GetCarParkSensorModuleOptions();
                ModuleData moduleToUpdate = SensorsSource.Where(p => p.Id == module.UId).FirstOrDefault();
                if (moduleToUpdate != null && carparkOptions != null)
                {
                    moduleToUpdate.UpdateModuleDataFromDBToVm();
                    if (moduleToUpdate.IsFirstModule)
                    {
                        this.EnableLocalCalibration = carparkOptions.LocalCalibrationEnable.Value;
                        this.VacantDistance = carparkOptions.VacantDistance.Value;
                        EchoData maxDistanceData = new EchoData { Distance = carparkOptions.MaxDistance.Value, EchoIndex = 0, MaskIndex = 0, Power = 255 };
                        EchoMaskGraphsValuesMaxDistance.Add(maxDistanceData);
                        UpdateFirstMaskData(carparkOptions.VacantDistance.Value, carparkOptions.OccupiedThreshold.Value);
                    }
                    // Set after the reload, so the status reflects the refreshed data.
                    moduleToUpdate.ModuleDataStatus = ModuleAlignByField;
                }
            }
            else if (module.PartNumber.IsCarParkCounterModule())
            {
                CarParkCounterModuleOptions carparkOptions = module.GetCarParkCounterModuleOptions();
                ModuleData moduleToUpdate = SensorsSource.Where(p => p.Id == module.UId).FirstOrDefault();
                if (moduleToUpdate != null && carparkOptions != null)
                {
                    moduleToUpdate.UpdateModuleDataFromDBToVm();
                    if (moduleToUpdate.IsFirstModule)
                    {
                        this.EnableLocalCalibration = carparkOptions.LocalCalibrationEnable.Value;
                        this.VacantDistance = carparkOptions.VacantDistance.Value;

                        EchoData maxDistanceData = new EchoData { Distance = carparkOptions.PeakThreshold.Value, EchoIndex = 0, MaskIndex = 0, Power = 255 };
                        EchoMaskGraphsValuesMaxDistance.Add(maxDistanceData);
                        UpdateFirstMaskData(carparkOptions.VacantDistance.Value, carparkOptions.DetectThreshold.Value);
                    }
                    moduleToUpdate.ModuleDataStatus = ModuleAlignByField;
                }
            }
        }

        /// <summary>
        /// Rebuilds the main mask as two points, vacant distance minus and plus the offset, with
        /// EchoIndex 0 and 1. Example: vacant 200 and offset 30 give 170 and 230. The mask stays
        /// empty when no module is checked or when the first checked module's firmware revision
        /// does not exceed Constants.CanadaCarparkFwRev.
        /// </summary>
        public void UpdateFirstMaskData(double vacantDistance, double offset)
        {
            this.EchoMaskGraphsValuesMain.Clear();
            IModule firstModule = GetFirstModule();
            if (firstModule != null)
            {
                if (firstModule.Revision.Current > Constants.CanadaCarparkFwRev)
                {
                    var left  = new EchoData { Distance = vacantDistance - offset, EchoIndex = 0, MaskIndex = 0, Power = 255 };
                    EchoMaskGraphsValuesMain.Add(left);
                    var right = new EchoData { Distance = vacantDistance + offset, EchoIndex = 1, MaskIndex = 0, Power = 255 };
                    EchoMaskGraphsValuesMain.Add(right);
                }
            }
        }

        /// <summary>
        /// Any status other than Connected counts as disconnected and also clears IsWorking.
        /// </summary>
        private void UpdateControllerStatus(ControllerConnectionStatusEventModel controllerConnectionStatusEventModel)
        {
            IsControllerConnected = (controllerConnectionStatusEventModel.ControllerStatus == ControllerConnectionStatusEventModel.ControllerConnectionStatus.Connected);
            if (!IsControllerConnected)
            {
                this.IsWorking = false;
            }
        }

        private void UpdateControllerIsWorking(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.ControllerIsWorkingEventModel controllerIsWorkingEventModel)
        {
            this.IsWorking = controllerIsWorkingEventModel.IsControllerWorking;
        }

        /// <summary>
        /// The event payload is ignored; the selection is recounted from SensorsSource.
        /// </summary>
        private void UpdateSelectedItems(CheckedChangedEventModel checkedChangedEventModel)
        {
            this.UpdateNumberOfSelectedModules();
        }

        public void UpdateNumberOfSelectedModules()
        {
            var lstCheckedModules = SensorsSource.Where(p => p.ParentId != -1 && p.IsChecked).ToList();
            this.NumberOfSelectedModule = lstCheckedModules.Count();
            CheckedModules = lstCheckedModules;
        }

        /// <summary>
        /// Acts only when the module reports a calibration error. A new entry, checked by default,
        /// is built from the event and added at the end. When the list already holds an entry equal
        /// to it under DiagnosticModuleData's equality, that entry is removed first.
        /// </summary>
        private void UpdateSelectedItemsInDiagnostic(ModuleCpInErrorEventModel moduleCpInErrorEventModel)
        {
            if (moduleCpInErrorEventModel.IsInCalibrationError)
            {
                DiagnosticModuleData diagnosticModuleData = new DiagnosticModuleData();
                diagnosticModuleData.IsChecked = true;
                diagnosticModuleData.ModuleId = moduleCpInErrorEventModel.ModuleToUpdate.UId;
                diagnosticModuleData.ModuleName = moduleCpInErrorEventModel.ModuleToUpdate.Name;
                diagnosticModuleData.SinAddress = moduleCpInErrorEventModel.ModuleToUpdate.FormattedSin;
                diagnosticModuleData.IsPowVoltageDropError = moduleCpInErrorEventModel.IsPowVoltageDropError;
                diagnosticModuleData.IsDuplineVoltageDrop = moduleCpInErrorEventModel.IsDuplineVoltageDrop;
                diagnosticModuleData.IsBaseHolderFault = moduleCpInErrorEventModel.IsBaseHolderFault;
                diagnosticModuleData.IsLocalButtonFault = moduleCpInErrorEventModel.IsLocalButtonFault;
                diagnosticModuleData.IsInCalibrationError = moduleCpInErrorEventModel.IsInCalibrationError;
                diagnosticModuleData.IsSensorElementDamaged = moduleCpInErrorEventModel.IsSensorElementDamaged;
                diagnosticModuleData.IsCrossTalkError = moduleCpInErrorEventModel.IsCrossTalkError;

                GetLlpElementTokenResponse tokenResponse = CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetLlpElementTokenRequest(moduleCpInErrorEventModel.ModuleToUpdate.UId)) as GetLlpElementTokenResponse;

                // Llp is set only when the manager returns a layout object, formatted as lane,
                // line and position joined by commas, for example "2,5,14".
                if(tokenResponse != null && tokenResponse.CarParkLlpObj != null)
                {
                    diagnosticModuleData.Llp = tokenResponse.CarParkLlpObj.Lane.ToString() + "," + tokenResponse.CarParkLlpObj.Line.ToString() + "," + tokenResponse.CarParkLlpObj.Position.ToString();
                }

                if (DiagnosticErrorSource.Contains(diagnosticModuleData))
                {
                    DiagnosticErrorSource.Remove(diagnosticModuleData);
                }
                DiagnosticErrorSource.Add(diagnosticModuleData);
            }
        }

        /// <summary>
        /// Copies the error flags only to a checked entry with the module's id; an unchecked module
        /// is left as it was.
        /// </summary>
        private void UpdateSelectedItemsInModuleList(ModuleCpInErrorEventModel moduleCpInErrorEventModel)
        {
            var module = SensorsSource.Where(p => p.IsChecked && p.Id == moduleCpInErrorEventModel.ModuleToUpdate.UId).FirstOrDefault();
            if (module != null)
            {
                module.IsPowVoltageDropError = moduleCpInErrorEventModel.IsPowVoltageDropError;
                module.IsDuplineVoltageDrop = moduleCpInErrorEventModel.IsDuplineVoltageDrop;
                module.IsBaseHolderFault = moduleCpInErrorEventModel.IsBaseHolderFault;
                module.IsLocalButtonFault = moduleCpInErrorEventModel.IsLocalButtonFault;
                module.IsInCalibrationError = moduleCpInErrorEventModel.IsInCalibrationError;
                module.IsSensorElementDamaged = moduleCpInErrorEventModel.IsSensorElementDamaged;
                module.IsCrossTalkError = moduleCpInErrorEventModel.IsCrossTalkError;
            }
        }

        /// <summary>
        /// The ToList snapshot lets the loop set ModuleStatus on every checked entry with the
        /// matching id.
        /// </summary>
        private void UpdateSelectedItems(ModuleCarparkStatusEventModel moduleCarparkStatusEventModel)
        {
            foreach (ModuleData selectedModule in SensorsSource.Where(p => p.IsChecked && p.Id == moduleCarparkStatusEventModel.ModuleToUpdate.UId).ToList())
            {
                selectedModule.ModuleStatus = moduleCarparkStatusEventModel.Status;
            }
        }

        private void CalculateNeighbours(StartCalculateNeighboursEventModel moduleCarparkStatusEventModel)
        {
        }

        private void SmartDuplineCommandRequest(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SendSmartDuplineEventModel sendSmartDuplineEventModel)
        {
            this.SdResponse1 = sendSmartDuplineEventModel.SdResponse1;
            this.SdResponse2 = sendSmartDuplineEventModel.SdResponse2;
            this.SdResponse3 = sendSmartDuplineEventModel.SdResponse3;
            this.SdResponse4 = sendSmartDuplineEventModel.SdResponse4;
            this.SdResponse5 = sendSmartDuplineEventModel.SdResponse5;
        }

        /// <summary>
        /// Hands the current module image and the raw image, array and mask data back to the chart
        /// file command so it can continue its process.
        /// </summary>
        private void SmartDuplineCommandRequest(EchoAllFileGenerationEventModel sendSmartDuplineEventModel)
        {
            this.CmdGenerateChartsFile.ContinueProcess(sendSmartDuplineEventModel.CurrentModuleImage, sendSmartDuplineEventModel.EchoImageRaw, sendSmartDuplineEventModel.EchoArrayRaw, sendSmartDuplineEventModel.EchoMaskRaw);

        }

        private void UpdateLaneSensorAboveModeEventModel(LaneSensorAboveModeEventModel laneSensorAboveModeEventModel)
        {
            // Example text: "ANew: 120   ACal: 118   ADiff: 2", with three spaces between the
            // fields.
            AdditionalChartLabel = "ANew: " + laneSensorAboveModeEventModel.ANew + "   ACal: " + laneSensorAboveModeEventModel.ACal + "   ADiff: " + laneSensorAboveModeEventModel.ADiff;

        }

        /// <summary>
        /// Writes one log line per command item: the request bytes in decimal, an arrow, then the
        /// reply bytes. Example: request 1 2 and reply 3 give "1 2  --&gt; 3 ". A separator line
        /// follows, and the error count shown is replaced rather than added to.
        /// </summary>
        private void SmartDuplineCommandResponse(SmartDuplineCommandResponseEventModel sendSmartDuplineEventModel)
        {
            string textToShow = string.Empty;

            foreach (CommandItem item in sendSmartDuplineEventModel.Response)
            {
                foreach (byte content in item.Request)
                {
                    textToShow += content.ToString() + " ";
                }
                textToShow += " --> ";
                foreach (byte content in item.Reply)
                {
                    textToShow += content.ToString() + " ";
                }
                textToShow += Environment.NewLine;

            }
            textToShow += "---------------------------------" + Environment.NewLine;
            this.SmartDuplineErrorCount = sendSmartDuplineEventModel.ErrorsCount.ToString();
            TextBlockDuplineCommands += textToShow;

        }

        /// <summary>
        /// Logs each request as its network in brackets followed by its bytes in decimal, for
        /// example "[0] 10 20 ", then a separator line.
        /// </summary>
        private void SmartDuplineCommandRequest(SmartDuplineCommandRequestEventModel smartDuplineCommandRequestEventModel)
        {
            string textToShow = string.Empty;

            foreach (CommandItem item in smartDuplineCommandRequestEventModel.Request)
            {
                textToShow += "[" + item.Network.ToString() + "] ";
                foreach (byte content in item.Request)
                {
                    textToShow += content.ToString() + " ";
                }
                textToShow += Environment.NewLine;

            }
            textToShow += "---------------------------------" + Environment.NewLine;
            TextBlockDuplineCommands += textToShow;
        }

        /// <summary>
        /// Only live signal notifications received in the Connected state are processed; other
        /// commands and states are ignored.
        /// </summary>
        private void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            switch (e.State)
            {
                case CommunicationManagerEventArgs.States.Connected:
                    if (e.Command is Notify_FunctionLiveSignals)
                    {
                        foreach (LiveSignalData lvdata in (e.Command as Notify_FunctionLiveSignals).LiveSignalsList)
                        {
                            UpdateElementStatus(lvdata);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// For each child module with status 1, the LLP manager gives left and right neighbour
        /// values. Children in the same lane whose Line equals one of them get status 2, and every
        /// other child not at status 1 is reset to 0. The reset runs last and only on ToChange, so
        /// a status 2 set earlier survives. A status 1 module that neighbours another one is also
        /// set to 2, since the neighbour query does not filter on status.
        /// </summary>
        private void UpdateNeighbours()
        {
            List<ModuleData> toRemove = SensorsSource.Where(p => p.ParentId != -1 && p.ModuleStatus == 1).ToList();
            List<ModuleData> ToChange = SensorsSource.Where(p => p.ParentId != -1 && p.ModuleStatus != 1).ToList();
            foreach (ModuleData selectedModule in toRemove)
            {
                var lineLanePosOpt = CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetNeighboursTokenRequest(selectedModule.Id)) as GetNeighboursTokenResponse;
                if (lineLanePosOpt != null)
                {
                    if (lineLanePosOpt.LeftNeighbour != null)
                    {


                        // Neighbours are matched by Line within the selected module's lane, not by
                        // Position.
                        foreach (ModuleData neighbourModule in SensorsSource.Where(modToCheck => modToCheck.ParentId != -1 && modToCheck.Lane == selectedModule.Lane && modToCheck.Line == lineLanePosOpt.LeftNeighbour).ToList())
                        {
                            neighbourModule.ModuleStatus = 2;
                            ToChange.Remove(neighbourModule);
                        }
                    }
                    if (lineLanePosOpt.RightNeighbour != null)
                    {
                        foreach (ModuleData neighbourModule in SensorsSource.Where(modToCheck => modToCheck.ParentId != -1 && modToCheck.Lane == selectedModule.Lane && modToCheck.Line == lineLanePosOpt.RightNeighbour).ToList())
                        {
                            neighbourModule.ModuleStatus = 2;
                            ToChange.Remove(neighbourModule);
                        }
                    }
                }
            }
            foreach (ModuleData neighbourModule in ToChange)
            {
                neighbourModule.ModuleStatus = 0;
            }
        }

        /// <summary>
        /// Returns early when the data carries no live information or no object uid. Signal
        /// information updates ModuleStatus only for signals in In_Real_Digital_Carpark mode whose
        /// provider is a car park module. Module information copies the seven error flags, but only
        /// for car park sensor modules.
        /// </summary>
        public void UpdateElementStatus(LiveSignalData lvData)
        {
            LiveSignalInfo liveInformation = lvData.GetLiveSignalInformation();

            if (liveInformation == null)
            {
                return;
            }

            if (!liveInformation.LiveObjectUid.HasValue)
            {
                return;
            }

            if (liveInformation is LiveSignalInfo_Signal)
            {
                LiveSignalInfo_Signal siginfo = (liveInformation as LiveSignalInfo_Signal);
                if (siginfo.LiveObjectUid.HasValue)
                {
                    ISignal signal = (CurrInstallation[siginfo.LiveObjectUid.Value] as ISignal);
                    // control some signals for CP module
                    if ((signal != null) && signal.CurrentWorkMode == SignalModalities.In_Real_Digital_Carpark && (signal.Provider is IModule))
                    {
                        IModule modCp = signal.Provider as IModule;
                        if (modCp.PartNumber.IsCarParkModule())
                        {
                            foreach (ModuleData selectedModule in SensorsSource.Where(modToCheck => modToCheck.ParentId != -1 && modToCheck.Id == modCp.UId).ToList())
                            {
                                // The live state enum is stored as its integer value.
                                selectedModule.ModuleStatus = (int)siginfo.LiveObjectState;
                            }
                        }
                    }
                }
            }
            else if (liveInformation is LiveSignalInfo_Module)
            {
                LiveSignalInfo_Module modinfo = (liveInformation as LiveSignalInfo_Module);
                // HasValue was checked above, so the default value is never used here.
                IModule modLive = CurrInstallation[modinfo.LiveObjectUid.GetValueOrDefault()] as IModule;
                // show error icon on front page
                if ((modLive != null && modLive.PartNumber.IsCarParkSensorModule()))
                {
                    ModuleData update = SensorsSource.Where(modToCheck => modToCheck.ParentId != -1 && modToCheck.Id == modLive.UId).FirstOrDefault();
                    if (update != null)
                    {
                        update.IsPowVoltageDropError = modinfo.PowVoltageDrop;
                        update.IsDuplineVoltageDrop = modinfo.DVoltageDrop;
                        update.IsBaseHolderFault = modinfo.BaseHolderFault;
                        update.IsLocalButtonFault = modinfo.LocalButtonFault;
                        update.IsInCalibrationError = modinfo.CalibrationError;
                        update.IsSensorElementDamaged = modinfo.SensorError;
                        update.IsCrossTalkError = modinfo.CrossTalk;
                    }
                }
            }

        }

        /// <summary>
        /// Returns null when nothing is checked or when the installation entry for that id is not
        /// an IModule.
        /// </summary>
        public IModule GetFirstModule()
        {
            int firstSelectedModulesID = GetFirstSelectedModuleId();
            if (firstSelectedModulesID != -1)
            {
                return CurrInstallation[firstSelectedModulesID] as IModule;
            }
            return null;
        }

        public void UpdateGraphsTitle()
        {
            IModule firstModule = GetFirstModule();
            if (firstModule != null)
            {
                // "F" is the full date and time pattern of the current culture; the title is left
                // unchanged when no module is checked.
                ChartTitle = DateTime.Now.ToString("F") + " - " + firstModule.FormattedSin + " " + firstModule.Name;
            }
        }

        /// <summary>
        /// The chart list is cleared before the loop, so the points shown are only this event's.
        /// The Contains, Remove and Add steps still replace an entry that is equal under EchoData's
        /// equality with the newest point.
        /// </summary>
        private void UpdateEchoImage(EchoImageUpdateEventModel echoImageUpdate)
        {
            EchoImageGraphsValues.Clear();
            foreach (KeyValuePair<int, ChartsPoint> item in echoImageUpdate.DicChartPoints)
            {
                //item.Key == EchoIndex
                EchoData echoData = new EchoData { Distance = item.Value.Distance, EchoIndex = item.Key, Power = item.Value.Power };
                if (EchoImageGraphsValues.Contains(echoData))
                {
                    EchoImageGraphsValues.Remove(echoData);
                    EchoImageGraphsValues.Add(echoData);
                }
                else
                {
                    EchoImageGraphsValues.Add(echoData);
                }
            }
            EchoImageGraphsRaw = echoImageUpdate.DicChartPointsRaw;
            UpdateGraphsTitle();
        }

        /// <summary>
        /// Unlike the image handler, this list is not cleared, so an existing point is kept unless
        /// an equal EchoData replaces it. Negative keys are skipped, and key 7 is shown only as
        /// distance text in invariant culture, so 1.5 always reads "1.5".
        /// </summary>
        private void UpdateEchoArray(EchoArrayUpdateEventModel echoArrayUpdate)
        {
            EchoArrayGraphsRaw = echoArrayUpdate.DicGraphValueRaw;
            foreach (KeyValuePair<int, ChartsPoint> item in echoArrayUpdate.DicChartPoints.Where(p => p.Key >= 0))
            {
                //item.Key == EchoIndex
                if (item.Key == 7)
                {
                    EchoArrayDistanceMeasurement = item.Value.Distance.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    EchoData echoData = new EchoData { Distance = item.Value.Distance, EchoIndex = item.Key, Power = item.Value.Power };
                    if (EchoArrayGraphsValues.Contains(echoData))
                    {
                        EchoArrayGraphsValues.Remove(echoData);
                        EchoArrayGraphsValues.Add(echoData);
                    }
                    else
                    {
                        EchoArrayGraphsValues.Add(echoData);
                    }
                }

            }
            UpdateGraphsTitle();
        }


        /// <summary>
        /// The flag is true while the spin edit values and the title are set, and it raises a
        /// change notification when it turns on and again when it turns off.
        /// </summary>
        private void UpdateEchoMask(EchoMaskUpdateEventModel echoMaskUpdate)
        {
            IsUpdatingByModuleNotify = true;
            EchoMaskGraphsRaw = echoMaskUpdate.DicGraphValueRaw;
            SetSpinEditValues(echoMaskUpdate.DicChartPoints, echoMaskUpdate.DicGraphValueRaw);
            UpdateGraphsTitle();
            IsUpdatingByModuleNotify = false;
        }
        /// <summary>
        /// Raises OnPropertyChanged only when the value actually changes.
        /// </summary>
        private bool IsUpdatingByModuleNotify
        {
            get
            {
                return isUpdatingByModuleNotify;
            }

            set
            {
                if (isUpdatingByModuleNotify != value)
                {
                    isUpdatingByModuleNotify = value;
                    OnPropertyChanged("IsUpdatingByModuleNotify");
                }
            }
        }
    }
}
