/*
 * Keeps the echo mask chart of the car park diagnostic view model in step with the editable
 * CustomMask* values, and exposes the view model's request commands for binding.
 * UpdateCustomEchoMaskChart reads the mask values and writes points into the series A to G and
 * Height. It picks one of several point layouts from the first module's firmware revision and, on
 * later revisions, from its mounting mode, and places every point through AddEchoData.
 * SetSpinEditValues works in the other direction: it fills the CustomMask* values from calibration
 * chart points keyed by EchoIndex, so for each revision both methods must give each key the same
 * meaning. The Main series is cleared in the earliest layout and only read in the others, where
 * its first and second points give the enter and exit distances. IsAboveModeOrCounterModule and
 * ManageMask provide the mounting-mode test and an in-place point update as standalone helpers.
 */
using Dispatcher.Library;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Threading;
using System.Linq.Expressions;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Gauges;
using DevExpress.Xpf.Grid;
using Newtonsoft.Json;
using NLog;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Windows;
using RangeChangedEventArgs = DevExpress.Xpf.Charts.RangeChangedEventArgs;
using Core = FENTATIA.UI.Core;
using FENTATIA.Remote;
using ConfirmCommand = FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ConfirmCommand;
using System.Windows.Interop;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    public partial class UcCarParkDiagnosticManagerViewModel : BaseViewModel, ILiveSubscriber
    {
        // Backing fields of the properties below.
        private ConfirmCommand confirm;
        /// <summary>
        /// Like every field here, this starts as null, so a binding reads null until the matching
        /// property is assigned a command instance.
        /// </summary>
        private EnableLocalButtonCommand enableLocalButton;
        private OverrideVacantDistanceCommand overrideVacantDistanceCommand;
        private StartAutoCalibrationCommand startAutoCalibration;
        private RefreshDataCommand refreshData;
        /// <summary>
        /// The underscore-prefixed fields work the same way as the unprefixed ones above; each one
        /// is read and written only through its property in this part of the class.
        /// </summary>
        private EchoArrayCommand _cmdEchoArray;
        private EchoMaskCommand _cmdEchoMask;
        private EchoImageCommand _cmdEchoImage;
        private GenerateAllGraphsImageCommand _cmdGenerateAllGraphs;
        private SelectAllCommand _selectAll;
        private DeSelectAllCommand _deSelectAll;

        #region Public commands

        /// <summary>
        /// Each command setter below returns early when the new value equals the stored one, so
        /// PropertyChanged is raised only on a real change and bound controls do not re-read an
        /// unchanged command.
        /// </summary>
        public ConfirmCommand Confirm
        {
            // The getter returns the stored instance as is; no command is created on demand, so a
            // caller that reads before assignment gets null.
            get { return confirm; }
            set
            {
                // The static object.Equals is true for two nulls, for the same reference, or when
                // confirm.Equals(value) says so. Assigning null over null, or the same instance
                // again, therefore raises no notification.
                if (Equals(confirm, value))
                {
                    return;
                }
                confirm = value;
                // nameof keeps the notified name tied to the property, so renaming the property
                // also renames the notification a binding listens for.
                OnPropertyChanged(nameof(Confirm));
            }
        }

        /// <summary>
        /// Uses the same guarded setter as Confirm: nothing is stored and nothing is raised when
        /// the new command equals the current one.
        /// </summary>
        public EnableLocalButtonCommand EnableLocalButton
        {
            get { return enableLocalButton; }
            set
            {
                // For example, assigning a second EnableLocalButtonCommand instance that is not
                // equal to the first replaces the field and raises one PropertyChanged for
                // EnableLocalButton.
                if (Equals(enableLocalButton, value))
                {
                    return;
                }
                enableLocalButton = value;
                OnPropertyChanged(nameof(EnableLocalButton));
            }
        }

        /// <summary>
        /// The property has the same name as its type. Inside this class the bare name
        /// OverrideVacantDistanceCommand can therefore mean either one, and C# resolves it by
        /// context, as a type in a declaration and as this property in an expression.
        /// </summary>
        public OverrideVacantDistanceCommand OverrideVacantDistanceCommand
        {
            get { return overrideVacantDistanceCommand; }
            set
            {
                if (Equals(overrideVacantDistanceCommand, value))
                {
                    return;
                }
                overrideVacantDistanceCommand = value;
                // The notified name is the property name, which here matches the type name too.
                OnPropertyChanged(nameof(OverrideVacantDistanceCommand));
            }
        }

        /// <summary>
        /// The same pattern as the other command properties; the stored command is only replaced
        /// when the new one differs.
        /// </summary>
        public StartAutoCalibrationCommand StartAutoCalibration
        {
            get { return startAutoCalibration; }
            set
            {
                if (Equals(startAutoCalibration, value))
                {
                    return;
                }
                startAutoCalibration = value;
                OnPropertyChanged(nameof(StartAutoCalibration));
            }
        }

        /// <summary>
        /// Assigning a new RefreshDataCommand notifies bindings so that they pick up the new
        /// instance; reassigning an equal one does nothing.
        /// </summary>
        public RefreshDataCommand RefreshData
        {
            get { return refreshData; }
            set
            {
                if (Equals(refreshData, value))
                {
                    return;
                }
                refreshData = value;
                OnPropertyChanged(nameof(RefreshData));
            }
        }

        /// <summary>
        /// CmdEchoArray, CmdEchoMask and CmdEchoImage share the guarded setter; each raises a
        /// change only for its own name.
        /// </summary>
        public EchoArrayCommand CmdEchoArray
        {
            get { return _cmdEchoArray; }
            set
            {
                if (Equals(_cmdEchoArray, value))
                {
                    return;
                }
                _cmdEchoArray = value;
                OnPropertyChanged(nameof(CmdEchoArray));
            }
        }

        /// <summary>
        /// The notification is raised after the field is written, so a handler that reads
        /// CmdEchoMask already sees the new command.
        /// </summary>
        public EchoMaskCommand CmdEchoMask
        {
            get { return _cmdEchoMask; }
            set
            {
                if (Equals(_cmdEchoMask, value))
                {
                    return;
                }
                _cmdEchoMask = value;
                OnPropertyChanged(nameof(CmdEchoMask));
            }
        }

        /// <summary>
        /// Same guard as above: an equal instance is ignored and the field stays unchanged.
        /// </summary>
        public EchoImageCommand CmdEchoImage
        {
            get { return _cmdEchoImage; }
            set
            {
                if (Equals(_cmdEchoImage, value))
                {
                    return;
                }
                _cmdEchoImage = value;
                OnPropertyChanged(nameof(CmdEchoImage));
            }
        }

        /// <summary>
        /// CmdGenerateAllGraphs follows the same store-then-notify order as the other commands.
        /// </summary>
        public GenerateAllGraphsImageCommand CmdGenerateAllGraphs
        {
            get { return _cmdGenerateAllGraphs; }
            set
            {
                if (Equals(_cmdGenerateAllGraphs, value))
                {
                    return;
                }
                _cmdGenerateAllGraphs = value;
                OnPropertyChanged(nameof(CmdGenerateAllGraphs));
            }
        }

        /// <summary>
        /// SelectAll and DeSelectAll are separate command objects with separate backing fields.
        /// Setting one never raises a change for the other.
        /// </summary>
        public SelectAllCommand SelectAll
        {
            get { return _selectAll; }
            set
            {
                if (Equals(_selectAll, value))
                {
                    return;
                }
                _selectAll = value;
                OnPropertyChanged(nameof(SelectAll));
            }
        }

        /// <summary>
        /// The last guarded command property; passing null here clears the command and notifies
        /// once, unless it is already null.
        /// </summary>
        public DeSelectAllCommand DeSelectAll
        {
            get { return _deSelectAll; }
            set
            {
                if (Equals(_deSelectAll, value))
                {
                    return;
                }
                _deSelectAll = value;
                OnPropertyChanged(nameof(DeSelectAll));
            }
        }



        #endregion Public commands
        #region old stuff
        /// <summary>
        /// Rebuilds the mask series from the CustomMask* values. The point layout depends on the
        /// first module's firmware revision and, for later revisions, on the mounting mode. Only
        /// the mounting-mode branch for Above or counter modules clears series A to G first; every
        /// other branch adds or replaces single points through AddEchoData.
        /// </summary>
        private void UpdateCustomEchoMaskChart()
        {
            // No series is touched while IsUpdatingByModuleNotify is set.
            if (IsUpdatingByModuleNotify)
            {
                // The early return leaves every series as it was; the chart only reflects the mask
                // values on a later call made while the flag is clear.
                return;
            }

            // With no module, every series keeps its current points.
            var mod = GetFirstModule();
            if (mod != null)
            {
                // Revisions up to CanadaCarparkFwRev draw five flat segments A to E. Each segment
                // has its own height (CustomMaskHA to CustomMaskHE) between its 0 and 1 distances.
                // EchoIndex runs 0 to 9, two per segment.
                if (mod.Revision.Current <= Constants.CanadaCarparkFwRev)
                {
                    // Only the Main series is cleared here; A to E keep their points and are
                    // refreshed through AddEchoData.
                    EchoMaskGraphsValuesMain.Clear();
                    // The earliest layout draws each segment at its own height. For example,
                    // CustomMaskA0 = 0.5, CustomMaskA1 = 1.5 and CustomMaskHA = 200 draw A from
                    // (0.5, 200) to (1.5, 200).
                    var point1 = new EchoData()
                    {
                        Distance = this.CustomMaskA0,
                        EchoIndex = 0,
                        Power = this.CustomMaskHA,
                    };
                    // Because every point goes through AddEchoData, calling this method again
                    // swaps an equal stored point for the new one instead of placing a second copy
                    // next to it.
                    AddEchoData(point1, EchoMaskGraphsValuesA);

                    // The odd EchoIndex marks the segment's end point; SetSpinEditValues reads
                    // only the Distance of the odd keys and takes the height from the even key.
                    var point2 = new EchoData()
                    {
                        Distance = this.CustomMaskA1,
                        EchoIndex = 1,
                        Power = this.CustomMaskHA
                    };
                    AddEchoData(point2, EchoMaskGraphsValuesA);

                    var point3 = new EchoData()
                    {
                        Distance = this.CustomMaskB0,
                        EchoIndex = 2,
                        Power = this.CustomMaskHB
                    };
                    // B gets keys 2 and 3 and height CustomMaskHB; the same two-key pattern
                    // continues through C, D and E.
                    AddEchoData(point3, EchoMaskGraphsValuesB);

                    var point4 = new EchoData()
                    {
                        Distance = this.CustomMaskB1,
                        EchoIndex = 3,
                        Power = this.CustomMaskHB
                    };
                    AddEchoData(point4, EchoMaskGraphsValuesB);

                    var point5 = new EchoData()
                    {
                        Distance = this.CustomMaskC0,
                        EchoIndex = 4,
                        Power = this.CustomMaskHC
                    };
                    AddEchoData(point5, EchoMaskGraphsValuesC);

                    var point6 = new EchoData()
                    {
                        Distance = this.CustomMaskC1,
                        EchoIndex = 5,
                        Power = this.CustomMaskHC
                    };
                    AddEchoData(point6, EchoMaskGraphsValuesC);

                    // D uses keys 6 and 7; with CustomMaskD0 = CustomMaskD1 both points share one
                    // x value and the segment has zero width.
                    var point7 = new EchoData()
                    {
                        Distance = this.CustomMaskD0,
                        EchoIndex = 6,
                        Power = this.CustomMaskHD
                    };
                    AddEchoData(point7, EchoMaskGraphsValuesD);

                    var point8 = new EchoData()
                    {
                        Distance = this.CustomMaskD1,
                        EchoIndex = 7,
                        Power = this.CustomMaskHD
                    };
                    AddEchoData(point8, EchoMaskGraphsValuesD);

                    // E closes this layout with keys 8 and 9. F, G and Height are not written in
                    // this branch, so any points they already hold stay unchanged.
                    var point9 = new EchoData()
                    {
                        Distance = this.CustomMaskE0,
                        EchoIndex = 8,
                        Power = this.CustomMaskHE
                    };
                    AddEchoData(point9, EchoMaskGraphsValuesE);

                    var point10 = new EchoData()
                    {
                        Distance = this.CustomMaskE1,
                        EchoIndex = 9,
                        Power = this.CustomMaskHE
                    };
                    AddEchoData(point10, EchoMaskGraphsValuesE);
                }
                else if (mod.Revision.Current <= 5)
                {
                    // The Height segment starts at the second Main point's distance when Main
                    // holds exactly two points. With any other count it starts at 0.
                    var mainDelta = 0d;
                    // Main is only read in this branch, never changed. With Main holding one point
                    // or three points, mainDelta stays 0 and Height starts at the origin.
                    if (EchoMaskGraphsValuesMain.Count == 2)
                    {
                        // Index 1 is safe here, because the count was just checked to be exactly
                        // 2.
                        mainDelta = EchoMaskGraphsValuesMain[1].Distance;
                    }

                    // Segments A to G are drawn at the fixed power 255. The mask values give only
                    // their start and end distances.
                    var point1 = new EchoData()
                    {
                        Distance = this.CustomMaskA0,
                        EchoIndex = 0,
                        Power = 255,
                    };
                    // For example, CustomMaskA0 = 1 and CustomMaskA1 = 2 draw A from (1, 255) to
                    // (2, 255). Only the distances come from the mask values.
                    AddEchoData(point1, EchoMaskGraphsValuesA);

                    var point2 = new EchoData()
                    {
                        Distance = this.CustomMaskA1,
                        EchoIndex = 1,
                        Power = 255
                    };
                    AddEchoData(point2, EchoMaskGraphsValuesA);

                    var point3 = new EchoData()
                    {
                        Distance = this.CustomMaskB0,
                        EchoIndex = 2,
                        Power = 255
                    };
                    // B to E follow A: keys 2 to 9 in pairs, each pair at power 255.
                    AddEchoData(point3, EchoMaskGraphsValuesB);

                    var point4 = new EchoData()
                    {
                        Distance = this.CustomMaskB1,
                        EchoIndex = 3,
                        Power = 255
                    };
                    AddEchoData(point4, EchoMaskGraphsValuesB);

                    var point5 = new EchoData()
                    {
                        Distance = this.CustomMaskC0,
                        EchoIndex = 4,
                        Power = 255
                    };
                    AddEchoData(point5, EchoMaskGraphsValuesC);

                    var point6 = new EchoData()
                    {
                        Distance = this.CustomMaskC1,
                        EchoIndex = 5,
                        Power = 255
                    };
                    AddEchoData(point6, EchoMaskGraphsValuesC);

                    var point7 = new EchoData()
                    {
                        Distance = this.CustomMaskD0,
                        EchoIndex = 6,
                        Power = 255
                    };
                    AddEchoData(point7, EchoMaskGraphsValuesD);

                    var point8 = new EchoData()
                    {
                        Distance = this.CustomMaskD1,
                        EchoIndex = 7,
                        Power = 255
                    };
                    AddEchoData(point8, EchoMaskGraphsValuesD);

                    var point9 = new EchoData()
                    {
                        Distance = this.CustomMaskE0,
                        EchoIndex = 8,
                        Power = 255
                    };
                    AddEchoData(point9, EchoMaskGraphsValuesE);

                    var point10 = new EchoData()
                    {
                        Distance = this.CustomMaskE1,
                        EchoIndex = 9,
                        Power =  255
                    };
                    // E is the last segment with literal keys below 10; F and G use named indexes
                    // or literal 13.
                    AddEchoData(point10, EchoMaskGraphsValuesE);


                    // The F and G segments use ModuleInizialized, ModuleAlignByField and
                    // ModuleModified as EchoIndex. SetSpinEditValues reads the same keys back, so
                    // the two methods must keep the same indexes.
                    var point11 = new EchoData()
                    {
                        Distance = this.CustomMaskF0,
                        EchoIndex = ModuleInizialized,
                        Power = 255
                    };
                    AddEchoData(point11, EchoMaskGraphsValuesF);

                    var point12 = new EchoData()
                    {
                        Distance = this.CustomMaskF1,
                        EchoIndex = ModuleAlignByField,
                        Power = 255
                    };
                    AddEchoData(point12, EchoMaskGraphsValuesF);


                    // In this layout CustomMaskG0 is a distance on the x axis, as with the other
                    // segment starts. SetSpinEditValues reads it back from the point's Distance
                    // for revision 5.
                    var point13 = new EchoData()
                    {
                        Distance = this.CustomMaskG0,
                        EchoIndex = ModuleModified,
                        Power = 255
                    };
                    AddEchoData(point13, EchoMaskGraphsValuesG);

                    // The end point of G uses the literal key 13, and SetSpinEditValues reads key
                    // 13 into CustomMaskG1 for revision 5.
                    var point14 = new EchoData()
                    {
                        Distance = this.CustomMaskG1,
                        EchoIndex = 13,
                        Power =  255
                    };
                    AddEchoData(point14, EchoMaskGraphsValuesG);

                    // The Height segment spans from mainDelta to the fixed distance 7 at power
                    // CustomMaskHeight. For example, with Main[1].Distance = 2.5 and
                    // CustomMaskHeight = 120, the points are (2.5, 120) and (7, 120).
                    var tmpPoint15 = new EchoData()
                    {
                        Distance = mainDelta,
                        EchoIndex = 14,
                        Power = this.CustomMaskHeight
                    };
                    // Height uses keys 14 and 15; SetSpinEditValues reads key 14 only for its
                    // Power.
                    AddEchoData(tmpPoint15, EchoMaskGraphsValuesHeight);

                    // The fixed end 7 is shared by every layout here that draws Height, so
                    // Height's right edge never follows a mask value.
                    var point15 = new EchoData()
                    {
                        Distance = 7,
                        EchoIndex = 15,
                        Power =  this.CustomMaskHeight
                    };
                    AddEchoData(point15, EchoMaskGraphsValuesHeight);
                }

                //profile 6 need to see raw distance too
                else if (mod.Revision.Current == 6)
                {
                    // Revision 6 takes both Main distances: the first ends the G segment and the
                    // second starts the Height segment. Both stay 0 unless Main holds exactly two
                    // points.
                    var enterDistance = 0d;
                    var exitDistance = 0d;

                    if (EchoMaskGraphsValuesMain.Count == 2)
                    {

                        // The first Main point gives the enter distance and the second gives the
                        // exit. For example, Main distances 1.2 and 3.4 end G at 1.2 and start
                        // Height at 3.4.
                        enterDistance = EchoMaskGraphsValuesMain[0].Distance;
                        exitDistance = EchoMaskGraphsValuesMain[1].Distance;
                    }



                    // A to F repeat the revision up-to-5 layout exactly: the same keys, the mask
                    // values as distances and power 255.
                    var point1 = new EchoData()
                    {
                        Distance = this.CustomMaskA0,
                        EchoIndex = 0,
                        Power = 255,
                    };
                    AddEchoData(point1, EchoMaskGraphsValuesA);

                    var point2 = new EchoData()
                    {
                        Distance = this.CustomMaskA1,
                        EchoIndex = 1,
                        Power = 255
                    };
                    AddEchoData(point2, EchoMaskGraphsValuesA);

                    var point3 = new EchoData()
                    {
                        Distance = this.CustomMaskB0,
                        EchoIndex = 2,
                        Power = 255
                    };
                    AddEchoData(point3, EchoMaskGraphsValuesB);

                    var point4 = new EchoData()
                    {
                        Distance = this.CustomMaskB1,
                        EchoIndex = 3,
                        Power = 255
                    };
                    AddEchoData(point4, EchoMaskGraphsValuesB);

                    var point5 = new EchoData()
                    {
                        Distance = this.CustomMaskC0,
                        EchoIndex = 4,
                        Power = 255
                    };
                    AddEchoData(point5, EchoMaskGraphsValuesC);

                    var point6 = new EchoData()
                    {
                        Distance = this.CustomMaskC1,
                        EchoIndex = 5,
                        Power = 255
                    };
                    AddEchoData(point6, EchoMaskGraphsValuesC);

                    var point7 = new EchoData()
                    {
                        Distance = this.CustomMaskD0,
                        EchoIndex = 6,
                        Power = 255
                    };
                    AddEchoData(point7, EchoMaskGraphsValuesD);

                    var point8 = new EchoData()
                    {
                        Distance = this.CustomMaskD1,
                        EchoIndex = 7,
                        Power = 255
                    };
                    AddEchoData(point8, EchoMaskGraphsValuesD);

                    var point9 = new EchoData()
                    {
                        Distance = this.CustomMaskE0,
                        EchoIndex = 8,
                        Power = 255
                    };
                    AddEchoData(point9, EchoMaskGraphsValuesE);

                    var point10 = new EchoData()
                    {
                        Distance = this.CustomMaskE1,
                        EchoIndex = 9,
                        Power =  255
                    };
                    AddEchoData(point10, EchoMaskGraphsValuesE);


                    // F again uses the named indexes, so the keys read by SetSpinEditValues for
                    // revision 6 match the ones written here.
                    var point11 = new EchoData()
                    {
                        Distance = this.CustomMaskF0,
                        EchoIndex = ModuleInizialized,
                        Power = 255
                    };
                    AddEchoData(point11, EchoMaskGraphsValuesF);

                    var point12 = new EchoData()
                    {
                        Distance = this.CustomMaskF1,
                        EchoIndex = ModuleAlignByField,
                        Power = 255
                    };
                    AddEchoData(point12, EchoMaskGraphsValuesF);


                    // Here CustomMaskG0 is a power, not a distance. G is a flat line at that power
                    // from 0 to enterDistance. SetSpinEditValues fills CustomMaskG0 from the
                    // point's Power for this revision.
                    var point13 = new EchoData()
                    {
                        Distance = 0,
                        EchoIndex = ModuleModified,
                        Power = this.CustomMaskG0
                    };
                    // With Main not holding exactly two points, enterDistance is 0 and both G
                    // points lie at distance 0, so G collapses to one spot at power CustomMaskG0.
                    AddEchoData(point13, EchoMaskGraphsValuesG);

                    var point14 = new EchoData()
                    {
                        Distance = enterDistance,
                        EchoIndex = 13,
                        Power =  this.CustomMaskG0
                    };
                    AddEchoData(point14, EchoMaskGraphsValuesG);

                    // For example, with exitDistance = 3 and CustomMaskHeight = 80, Height runs
                    // from (3, 80) to (7, 80).
                    var point15 = new EchoData()
                    {
                        Distance = exitDistance,
                        EchoIndex = 14,
                        Power = this.CustomMaskHeight
                    };
                    // Unlike the revision up-to-5 layout, Height starts at the exit distance taken
                    // from Main and not from mainDelta, though both come from Main's second point.
                    AddEchoData(point15, EchoMaskGraphsValuesHeight);

                    var point16 = new EchoData()
                    {
                        Distance = 7,
                        EchoIndex = 15,
                        Power = this.CustomMaskHeight
                    };
                    // Height still ends at the fixed distance 7, so with an exit distance above 7
                    // the segment runs backwards.
                    AddEchoData(point16, EchoMaskGraphsValuesHeight);
                }
                else
                {
                    // Above-mounted sensors and counter modules use a three-step mask. All other
                    // modules on later revisions use the same layout as revision 6.
                    var sensorModuleOptions = mod.GetCarParkSensorModuleOptions();

                    // The null check on the options runs first, so InstallationMode is read only
                    // from real options. A counter module matches on its part number alone, even
                    // when it has no options. Unlike IsAboveModeOrCounterModule, this test does
                    // not check for a sensor part number before reading the options.
                    if ((sensorModuleOptions != null && sensorModuleOptions.InstallationMode.Value == (int)FENTATIA.ObjectModel.OptionModels.CarParkModels.AvailableModeSensor.AboveCar) ||
                        mod.PartNumber.IsCarParkCounterModule())
                    {
                        // Series A to G are emptied first, because this layout fills only A, B and
                        // C. Points left from a previous layout would otherwise stay on the chart.
                        var distance_CarCrossingStart = 0d;
                        EchoMaskGraphsValuesA.Clear();
                        EchoMaskGraphsValuesB.Clear();
                        EchoMaskGraphsValuesC.Clear();
                        EchoMaskGraphsValuesD.Clear();
                        EchoMaskGraphsValuesE.Clear();
                        EchoMaskGraphsValuesF.Clear();
                        EchoMaskGraphsValuesG.Clear();

                        // As in the other layouts, Main is read only when it holds exactly two
                        // points; otherwise Height starts at 0.
                        if (EchoMaskGraphsValuesMain.Count == 2)
                        {
                            distance_CarCrossingStart = EchoMaskGraphsValuesMain[1].Distance;
                        }

                        // The step shape is: A at 255 from 0 to CustomMaskA0, B at power
                        // CustomMaskB1 from CustomMaskA0 to CustomMaskA1, then C at 255 from
                        // CustomMaskA1 to 10. For example, A0 = 1, A1 = 4 and B1 = 50 give
                        // (0,255)-(1,255), (1,50)-(4,50), (4,255)-(10,255).
                        var echoData0 = new EchoData()
                        {
                            Distance = 0,
                            EchoIndex = 0,
                            Power = 255,
                        };
                        // A always starts at distance 0 at full power, whatever the mask values
                        // are.
                        AddEchoData(echoData0, EchoMaskGraphsValuesA);
                        var echoData1 = new EchoData()
                        {
                            Distance = CustomMaskA0,
                            EchoIndex = 1,
                            Power =  255
                        };
                        // A ends at CustomMaskA0; that same distance starts B, so the two segments
                        // meet at one x value.
                        AddEchoData(echoData1, EchoMaskGraphsValuesA);

                        var echoData2 = new EchoData()
                        {
                            Distance = CustomMaskA0,
                            EchoIndex = 2,
                            Power = CustomMaskB1
                        };
                        // CustomMaskB1 is used as a power here, not as a distance.
                        // SetSpinEditValues fills it in this mode as a percentage from key 4's
                        // distance.
                        AddEchoData(echoData2, EchoMaskGraphsValuesB);
                        var echoData3 = new EchoData()
                        {
                            Distance = CustomMaskA1,
                            EchoIndex = 3,
                            Power = CustomMaskB1
                        };
                        // B ends at CustomMaskA1, not at CustomMaskB1; CustomMaskB0 plays no part
                        // in this layout.
                        AddEchoData(echoData3, EchoMaskGraphsValuesB);


                        var echoData4 = new EchoData()
                        {
                            Distance = CustomMaskA1,
                            EchoIndex = 4,
                            Power = 255
                        };
                        // C rises back to 255 at CustomMaskA1, closing the dip formed by B.
                        AddEchoData(echoData4, EchoMaskGraphsValuesC);
                        var echoData5 = new EchoData()
                        {
                            Distance = 10,
                            EchoIndex = 5,
                            Power =  255
                        };
                        // C ends at the fixed distance 10, past the fixed end 7 of Height. D to G
                        // stay empty after the clear above.
                        AddEchoData(echoData5, EchoMaskGraphsValuesC);

                        // The Height segment starts at the second Main point, as for revisions up
                        // to 5, and ends at 7.
                        var tmpPoint15 = new EchoData()
                        {
                            Distance = distance_CarCrossingStart,
                            EchoIndex = 14,
                            Power = CustomMaskHeight
                        };
                        // With Main not holding exactly two points, this starts at 0, so Height
                        // covers 0 to 7.
                        AddEchoData(tmpPoint15, EchoMaskGraphsValuesHeight);

                        var point15 = new EchoData()
                        {
                            Distance = 7,
                            EchoIndex = 15,
                            Power =  CustomMaskHeight
                        };
                        AddEchoData(point15, EchoMaskGraphsValuesHeight);
                    }
                    else
                    {

                        // The same enter/exit rule as revision 6 applies: both distances are 0
                        // unless Main holds exactly two points.
                        var enterDistance = 0d;
                        var exitDistance = 0d;

                        if (EchoMaskGraphsValuesMain.Count == 2)
                        {

                            // Reading both indexes is safe only inside this check; Main[0] and
                            // Main[1] exist only when the count is 2.
                            enterDistance = EchoMaskGraphsValuesMain[0].Distance;
                            exitDistance = EchoMaskGraphsValuesMain[1].Distance;
                        }




                        // For later revisions that are not above-mounted or counter modules, A to
                        // F use the same keys and power 255 as the earlier layouts, and nothing is
                        // cleared first.
                        var point1 = new EchoData()
                        {
                            Distance = this.CustomMaskA0,
                            EchoIndex = 0,
                            Power = 255,
                        };
                        AddEchoData(point1, EchoMaskGraphsValuesA);

                        var point2 = new EchoData()
                        {
                            Distance = this.CustomMaskA1,
                            EchoIndex = 1,
                            Power = 255
                        };
                        AddEchoData(point2, EchoMaskGraphsValuesA);

                        var point3 = new EchoData()
                        {
                            Distance = this.CustomMaskB0,
                            EchoIndex = 2,
                            Power = 255
                        };
                        AddEchoData(point3, EchoMaskGraphsValuesB);

                        var point4 = new EchoData()
                        {
                            Distance = this.CustomMaskB1,
                            EchoIndex = 3,
                            Power = 255
                        };
                        AddEchoData(point4, EchoMaskGraphsValuesB);

                        var point5 = new EchoData()
                        {
                            Distance = this.CustomMaskC0,
                            EchoIndex = 4,
                            Power = 255
                        };
                        AddEchoData(point5, EchoMaskGraphsValuesC);

                        var point6 = new EchoData()
                        {
                            Distance = this.CustomMaskC1,
                            EchoIndex = 5,
                            Power = 255
                        };
                        AddEchoData(point6, EchoMaskGraphsValuesC);

                        var point7 = new EchoData()
                        {
                            Distance = this.CustomMaskD0,
                            EchoIndex = 6,
                            Power = 255
                        };
                        AddEchoData(point7, EchoMaskGraphsValuesD);

                        var point8 = new EchoData()
                        {
                            Distance = this.CustomMaskD1,
                            EchoIndex = 7,
                            Power = 255
                        };
                        AddEchoData(point8, EchoMaskGraphsValuesD);

                        var point9 = new EchoData()
                        {
                            Distance = this.CustomMaskE0,
                            EchoIndex = 8,
                            Power = 255
                        };
                        AddEchoData(point9, EchoMaskGraphsValuesE);

                        var point10 = new EchoData()
                        {
                            Distance = this.CustomMaskE1,
                            EchoIndex = 9,
                            Power = 255
                        };
                        AddEchoData(point10, EchoMaskGraphsValuesE);


                        var point11 = new EchoData()
                        {
                            Distance = this.CustomMaskF0,
                            EchoIndex = ModuleInizialized,
                            Power = 255
                        };
                        AddEchoData(point11, EchoMaskGraphsValuesF);

                        var point12 = new EchoData()
                        {
                            Distance = this.CustomMaskF1,
                            EchoIndex = ModuleAlignByField,
                            Power = 255
                        };
                        AddEchoData(point12, EchoMaskGraphsValuesF);


                        // G is a flat line at power CustomMaskG0 from 0 to enterDistance. This
                        // matches the revision 6 layout.
                        var point13 = new EchoData()
                        {
                            Distance = 0,
                            EchoIndex = ModuleModified,
                            Power = this.CustomMaskG0
                        };
                        // G again runs at power CustomMaskG0, from distance 0 to the enter
                        // distance, as in the revision 6 layout.
                        AddEchoData(point13, EchoMaskGraphsValuesG);

                        var point14 = new EchoData()
                        {
                            Distance = enterDistance,
                            EchoIndex = 13,
                            Power = this.CustomMaskG0
                        };
                        AddEchoData(point14, EchoMaskGraphsValuesG);

                        var point15 = new EchoData()
                        {
                            Distance = exitDistance,
                            EchoIndex = 14,
                            Power = this.CustomMaskHeight
                        };
                        // Height starts at the exit distance from Main and ends at 7, matching
                        // revision 6.
                        AddEchoData(point15, EchoMaskGraphsValuesHeight);

                        var point16 = new EchoData()
                        {
                            Distance = 7,
                            EchoIndex = 15,
                            Power = this.CustomMaskHeight
                        };
                        AddEchoData(point16, EchoMaskGraphsValuesHeight);
                    }
                }
            }
        }

        //helper method to addeds safely (and remove the old one)
        private void AddEchoData(EchoData point, AsyncObservableCollection<EchoData> toAdd)
        {
            // Contains and Remove both use EchoData's equality, so the stored match can be a
            // different instance from point. Remove drops that first match and Add appends point,
            // so the new instance replaces the old one and moves to the end of the collection.
            if (toAdd.Contains(point))
            {
                toAdd.Remove(point);
                toAdd.Add(point);
            }
            else
            {
                // With no equal item, the point is simply appended. A collection that holds no
                // equal items stays free of them when it is filled only through this method.
                toAdd.Add(point);
            }
        }

        /// <summary>
        /// Counter modules count as above mode regardless of options. Sensor modules count only
        /// when their options exist and InstallationMode is Above. A null module, or any other part
        /// number, gives false.
        /// </summary>
        private bool IsAboveModeOrCounterModule(IModule modToCheck)
        {
            // A null module is rejected before PartNumber is read, so this method never
            // dereferences a null module.
            if (modToCheck == null)
            {
                return false;
            } 
            // The counter test runs before the sensor test, so a counter module is accepted
            // without reading any options.
            if (modToCheck.PartNumber.IsCarParkCounterModule())//counter module
            {
                return true;
            }     
            if (modToCheck.PartNumber.IsCarParkSensorModule())//sensor module
            {
                // Options are read only for sensor modules; null options fall through to the final
                // false.
                var sensorModuleOptions = modToCheck.GetCarParkSensorModuleOptions();

                if (sensorModuleOptions != null &&
                    sensorModuleOptions.InstallationMode.Value == (int)FENTATIA.ObjectModel.OptionModels.CarParkModels.AvailableModeSensor.AboveCar)//above mode
                    {
                        return true;
                    }
            }

            // Reached for a sensor module in any other installation mode, or for a part number
            // that is neither a counter nor a sensor.
            return false;
        }


        /// <summary>
        /// When an equal item exists, every point with the same EchoIndex takes the Distance, Power
        /// and MaskIndex of ed, so the existing instances are kept in place. Otherwise ed is
        /// appended.
        /// </summary>
        private void ManageMask(AsyncObservableCollection<EchoData> echoMaskGraphsValues,  EchoData ed)
        {
            if (echoMaskGraphsValues.Contains(ed))
            {
                // The filter matches on EchoIndex, not on equality, so every stored point with
                // ed's index is overwritten. If none shares the index, nothing changes, and ed is
                // still not added because Contains was true.
                foreach (var evalPoint in echoMaskGraphsValues.Where(p => p.EchoIndex == ed.EchoIndex))
                {
                    // The values are copied onto the stored instance instead of replacing it, so
                    // anything holding that instance keeps the same object.
                    evalPoint.Distance = ed.Distance;
                    evalPoint.Power = ed.Power;
                    evalPoint.MaskIndex = ed.MaskIndex;
                }
            }
            else
            {
                // When there is no equal item, ed itself goes into the collection, so later
                // changes to ed show up in the series.
                echoMaskGraphsValues.Add(ed);
            }
        }

        /// <summary>
        /// Copies calibration chart points into the editable mask values. Keys are EchoIndex
        /// values, and missing keys leave the matching value unchanged. The key layout must mirror
        /// the one UpdateCustomEchoMaskChart writes for the same revision and mounting mode.
        /// </summary>
        private void SetSpinEditValues(IDictionary<int, Model.Tasks.V2.CarParkCalibrationCommand.ChartsPoint> dicChartPoints, IDictionary<int, int> dicChartPointRaw)
        {
            // As in UpdateCustomEchoMaskChart, only the first module's revision selects the key
            // layout. Without a module, no mask value changes.
            var mod = GetFirstModule();
            if (mod != null)
            {
                // On these revisions each even key carries its segment's height in Power. Odd keys
                // carry only the segment end distance.
                if (mod.Revision.Current <= Constants.CanadaCarparkFwRev)
                {
                    // Each read is guarded by ContainsKey, because the dictionary indexer throws
                    // for a missing key. For example, key 0 with Distance 0.5 and Power 200 sets
                    // A0 to 0.5 and HA to 200.
                    if (dicChartPoints.ContainsKey(0))
                    {
                        CustomMaskA0 = dicChartPoints[0].Distance;
                        CustomMaskHA = dicChartPoints[0].Power;
                    }
                    // The Power of key 1 is ignored; A keeps the height read from key 0, just as
                    // the chart draws both A points at CustomMaskHA.
                    if (dicChartPoints.ContainsKey(1))
                    {
                        CustomMaskA1 = dicChartPoints[1].Distance;
                    }

                    // The even keys 2, 4, 6 and 8 set the start distance and height of B, C, D and
                    // E in turn; the odd keys set only their ends.
                    if (dicChartPoints.ContainsKey(2))
                    {
                        CustomMaskB0 = dicChartPoints[2].Distance;
                        CustomMaskHB = dicChartPoints[2].Power;
                    }
                    if (dicChartPoints.ContainsKey(3))
                    {
                        CustomMaskB1 = dicChartPoints[3].Distance;
                    }

                    if (dicChartPoints.ContainsKey(4))
                    {
                        CustomMaskC0 = dicChartPoints[4].Distance;
                        CustomMaskHC = dicChartPoints[4].Power;
                    }
                    if (dicChartPoints.ContainsKey(5))
                    {
                        CustomMaskC1 = dicChartPoints[5].Distance;
                    }

                    if (dicChartPoints.ContainsKey(6))
                    {
                        CustomMaskD0 = dicChartPoints[6].Distance;
                        CustomMaskHD = dicChartPoints[6].Power;
                    }
                    if (dicChartPoints.ContainsKey(7))
                    {
                        CustomMaskD1 = dicChartPoints[7].Distance;
                    }

                    if (dicChartPoints.ContainsKey(8))
                    {
                        CustomMaskE0 = dicChartPoints[8].Distance;
                        CustomMaskHE = dicChartPoints[8].Power;
                    }
                    if (dicChartPoints.ContainsKey(9))
                    {
                        CustomMaskE1 = dicChartPoints[9].Distance;
                    }
                }
                // This check is an else-if, so it runs only when the block above did not match.
                else if (mod.Revision.Current == 5)
                {
                    // For revision 5 no heights are read from keys 0 to 9, because the chart draws
                    // these segments at the fixed power 255.
                    if (dicChartPoints.ContainsKey(0))
                    {
                        CustomMaskA0 = dicChartPoints[0].Distance;
                    }
                    if (dicChartPoints.ContainsKey(1))
                    {
                        CustomMaskA1 = dicChartPoints[1].Distance;
                    }

                    if (dicChartPoints.ContainsKey(2))
                    {
                        CustomMaskB0 = dicChartPoints[2].Distance;
                    }
                    if (dicChartPoints.ContainsKey(3))
                    {
                        CustomMaskB1 = dicChartPoints[3].Distance;
                    }

                    if (dicChartPoints.ContainsKey(4))
                    {
                        CustomMaskC0 = dicChartPoints[4].Distance;
                    }
                    if (dicChartPoints.ContainsKey(5))
                    {
                        CustomMaskC1 = dicChartPoints[5].Distance;
                    }

                    if (dicChartPoints.ContainsKey(6))
                    {
                        CustomMaskD0 = dicChartPoints[6].Distance;
                    }
                    if (dicChartPoints.ContainsKey(7))
                    {
                        CustomMaskD1 = dicChartPoints[7].Distance;
                    }

                    if (dicChartPoints.ContainsKey(8))
                    {
                        CustomMaskE0 = dicChartPoints[8].Distance;
                    }
                    if (dicChartPoints.ContainsKey(9))
                    {
                        CustomMaskE1 = dicChartPoints[9].Distance;
                    }

                    // F is read from the same named keys the chart writes, taking only their
                    // distances.
                    if (dicChartPoints.ContainsKey(ModuleInizialized))
                    {
                        CustomMaskF0 = dicChartPoints[ModuleInizialized].Distance;
                    }
                    if (dicChartPoints.ContainsKey(ModuleAlignByField))
                    {
                        CustomMaskF1 = dicChartPoints[ModuleAlignByField].Distance;
                    }

                    if (dicChartPoints.ContainsKey(ModuleModified))
                    {
                        // For revision 5, G0 is taken from Distance, matching the chart layout
                        // that places G's start on the distance axis.
                        CustomMaskG0 = dicChartPoints[ModuleModified].Distance;
                    }
                    // Key 13 gives G1, the end distance of G in the revision up-to-5 chart layout.
                    if (dicChartPoints.ContainsKey(13))
                    {
                        CustomMaskG1 = dicChartPoints[13].Distance;
                    }

                    // Key 14 supplies only the height power. Its distance is taken from the Main
                    // series when the chart is drawn.
                    if (dicChartPoints.ContainsKey(14))
                    {
                        CustomMaskHeight = dicChartPoints[14].Power;
                    }
                }
                else if (mod.Revision.Current == 6) //Need to consider raw distance
                {
                    // Keys 0 to 9 and the F keys map to distances exactly as they do for revision
                    // 5.
                    if (dicChartPoints.ContainsKey(0))
                    {
                        CustomMaskA0 = dicChartPoints[0].Distance;
                    }
                    if (dicChartPoints.ContainsKey(1))
                    {
                        CustomMaskA1 = dicChartPoints[1].Distance;
                    }
                    if (dicChartPoints.ContainsKey(2))
                    {
                        CustomMaskB0 = dicChartPoints[2].Distance;
                    }
                    if (dicChartPoints.ContainsKey(3))
                    {
                        CustomMaskB1 = dicChartPoints[3].Distance;
                    }
                    if (dicChartPoints.ContainsKey(4))
                    {
                        CustomMaskC0 = dicChartPoints[4].Distance;
                    }
                    if (dicChartPoints.ContainsKey(5))
                    {
                        CustomMaskC1 = dicChartPoints[5].Distance;
                    }

                    if (dicChartPoints.ContainsKey(6))
                    {
                        CustomMaskD0 = dicChartPoints[6].Distance;
                    }
                    if (dicChartPoints.ContainsKey(7))
                    {
                        CustomMaskD1 = dicChartPoints[7].Distance;
                    }

                    if (dicChartPoints.ContainsKey(8))
                    {
                        CustomMaskE0 = dicChartPoints[8].Distance;
                    }
                    if (dicChartPoints.ContainsKey(9))
                    {
                        CustomMaskE1 = dicChartPoints[9].Distance;
                    }

                    if (dicChartPoints.ContainsKey(ModuleInizialized))
                    {
                        CustomMaskF0 = dicChartPoints[ModuleInizialized].Distance;
                    }
                    if (dicChartPoints.ContainsKey(ModuleAlignByField))
                    {
                        CustomMaskF1 = dicChartPoints[ModuleAlignByField].Distance;
                    }

                    // For revision 6, G0 holds the power of the G line, not a distance.
                    if (dicChartPoints.ContainsKey(ModuleModified))
                    {
                        CustomMaskG0 = dicChartPoints[ModuleModified].Power;
                    }

                    // G1 is not used by the revision 6 layout, so it is reset to 0.
                    CustomMaskG1 = 0;

                    // As for revision 5, only the Power of key 14 is kept; the Height distances
                    // come from Main when the chart is drawn.
                    if (dicChartPoints.ContainsKey(14))
                    {
                        CustomMaskHeight = dicChartPoints[14].Power;
                    }
                }
                else
                {

                    // The options can be null; the check below reads InstallationMode only when
                    // they exist.
                    var sensorModuleOptions = mod.GetCarParkSensorModuleOptions();

                    // This is the same condition that selects the three-step chart layout, so the
                    // values set here are the ones that layout reads.
                    if ((sensorModuleOptions != null && sensorModuleOptions.InstallationMode.Value == (int)FENTATIA.ObjectModel.OptionModels.CarParkModels.AvailableModeSensor.AboveCar) ||
                        mod.PartNumber.IsCarParkCounterModule())
                    {
                        // Each mask value is rebuilt from two raw bytes, low byte first: low +
                        // high * 256. For example, raw[2] = 52 and raw[3] = 18 give 52 + 18 * 256
                        // = 4660. The raw dictionary must hold keys 2, 3, 6 and 7, because the
                        // indexer throws for a missing key.
                        var intRawB = dicChartPointRaw[2] + dicChartPointRaw[3]*256;
                        var intRawC = dicChartPointRaw[6] + dicChartPointRaw[7]*256;

                        // A0 and A1 stay plain distances; they mark where the dip in the step
                        // layout starts and ends.
                        if (dicChartPoints.ContainsKey(0))
                        {
                            CustomMaskA0 = dicChartPoints[0].Distance;
                        }
                        if (dicChartPoints.ContainsKey(1))
                        {
                            CustomMaskA1 = dicChartPoints[1].Distance;
                        }
                        // B0 is set only when both halves of its point pair are present in the
                        // chart points.
                        if (dicChartPoints.ContainsKey(2) && dicChartPoints.ContainsKey(3))
                        {
                            // B0 takes the combined raw value, so its unit here differs from the
                            // distance it holds in the other layouts.
                            CustomMaskB0 = intRawB;
                        }

                        if (dicChartPoints.ContainsKey(4))
                        {
                            // Distance is mapped to a percentage of 4. For example, a distance of
                            // 2 gives 2 / 4 * 100 = 50.
                            CustomMaskB1 = (dicChartPoints[4].Distance/4d)*100d;
                        }

                        // As with B0, C0 needs both raw halves present in the chart points before
                        // it is replaced.
                        if (dicChartPoints.ContainsKey(6) && dicChartPoints.ContainsKey(7))
                        {
                            CustomMaskC0 = intRawC;
                        }
                        // The values this layout does not use are zeroed. The early return then
                        // keeps the generic key mapping below from overwriting A0 to C0.
                        CustomMaskE0 = 0;
                        CustomMaskE1 = 0;
                        CustomMaskF0 = 0;
                        CustomMaskF1 = 0;
                        CustomMaskG0 = 0;
                        CustomMaskG1 = 0;
                        // CustomMaskHeight is set to 0 here, so a chart rebuilt afterwards draws
                        // Height at power 0 unless the value is set again.
                        CustomMaskHeight = 0;

                        return;
                    }
                    // Every other module on later revisions uses the generic mapping, which
                    // matches the revision 6 keys.
                    if (dicChartPoints.ContainsKey(0))
                    {
                        CustomMaskA0 = dicChartPoints[0].Distance;
                    }
                    if (dicChartPoints.ContainsKey(1))
                    {
                        CustomMaskA1 = dicChartPoints[1].Distance;
                    }

                    if (dicChartPoints.ContainsKey(2))
                    {
                        CustomMaskB0 = dicChartPoints[2].Distance;
                    }
                    if (dicChartPoints.ContainsKey(3))
                    {
                        CustomMaskB1 = dicChartPoints[3].Distance;
                    }

                    if (dicChartPoints.ContainsKey(4))
                    {
                        CustomMaskC0 = dicChartPoints[4].Distance;
                    }
                    if (dicChartPoints.ContainsKey(5))
                    {
                        CustomMaskC1 = dicChartPoints[5].Distance;
                    }

                    // Keys 6 to 9 give the D and E distances, the same as in the earlier
                    // revisions.
                    if (dicChartPoints.ContainsKey(6))
                    {
                        CustomMaskD0 = dicChartPoints[6].Distance;
                    }
                        if (dicChartPoints.ContainsKey(7))
                        {
                            CustomMaskD1 = dicChartPoints[7].Distance;
                        }

                        if (dicChartPoints.ContainsKey(8))
                        {
                            CustomMaskE0 = dicChartPoints[8].Distance;
                        }
                    if (dicChartPoints.ContainsKey(9))
                    {
                        CustomMaskE1 = dicChartPoints[9].Distance;
                    }

                    // The F distances come from the named keys that UpdateCustomEchoMaskChart
                    // writes for these revisions.
                    if (dicChartPoints.ContainsKey(ModuleInizialized))
                    {
                        CustomMaskF0 = dicChartPoints[ModuleInizialized].Distance;
                    }
                    if (dicChartPoints.ContainsKey(ModuleAlignByField))
                    {
                        CustomMaskF1 = dicChartPoints[ModuleAlignByField].Distance;
                    }

                    // As for revision 6, G0 comes from the point's Power, and G1 is forced to 0.
                    if (dicChartPoints.ContainsKey(ModuleModified))
                    {
                        CustomMaskG0 = dicChartPoints[ModuleModified].Power;
                    }

                    CustomMaskG1 = 0;

                    // Height again keeps only key 14's Power; its distances come from Main when
                    // the chart is drawn.
                    if (dicChartPoints.ContainsKey(14))
                    {
                        CustomMaskHeight = dicChartPoints[14].Power;
                    }
                }
            }
        }
        #endregion
        #region Properties

        #endregion Properties
    }
}
