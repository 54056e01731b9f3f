/*
 * Drives the editing panel for a comparator action: it loads threshold, hysteresis-percent and
 * delay values from an ActionComparator command, lets the view edit them, and writes them back as
 * invariant-culture strings on save. Most value setters call UpdateContent, which shows only the
 * inputs the selected mode needs, picks a help image, snaps the thresholds to the step set by
 * Resolution, and recomputes the hysteresis tooltips. Batch loads set DisableUpdate first so the
 * per-setter updates return early; OnCopyFrom, OnPasteCommand and SetLimit then run one
 * UpdateContent at the end. Unit, resolution and limits come from the function's comparator
 * dynamic settings through OnRefresh.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.WebHelp;
using Links = FENTATIA.WebHelp.Links;
using ComparatorEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelComparator;

public class ActionPanelComparatorViewModel : ActionBaseViewModel
    {
        private PanelCommand _panelCmd;
        /// <summary>
        /// Maps each mode number to its display label; OnRefreshText reads the panel's action text
        /// from it.
        /// </summary>
        private IDictionary<int, string> _modeList;
        /// <summary>
        /// Selected mode kept as an int; UpdateContent and PanelCmdExecute cast it to
        /// ComparatorEnum.Action.
        /// </summary>
        private int _mode;
        private double _refHigh;
        private double _refLow;
        /// <summary>
        /// Hysteresis of the high threshold as a percent of RefHigh, kept in the command's
        /// RefHighHysPer.
        /// </summary>
        private double _refHighHys;
        private double _refLowHys;
        private int _delayOn;
        private int _delayOff;
        private string _unitLabel;
        /// <summary>
        /// Number of decimals: 1, 2 or 3 pick that step and rounding in UpdateContent; any other
        /// value gives whole numbers.
        /// </summary>
        private int _resolution;
        private double _min;
        private double _max;
        private Visibility _visibilityReferenceHigh;
        private Visibility _visibilityReferenceLow;
        private Visibility _visibilityReferenceHighHysPer;
        private Visibility _visibilityReferenceLowHysPer;
        private Visibility _visibilityDelays;
        private Visibility _visibilityExtra;
        /// <summary>
        /// Spin step derived from Resolution in UpdateContent.
        /// </summary>
        private double _increment;
        /// <summary>
        /// High threshold lowered by its hysteresis percent; the view sees it only through
        /// TooltipHysCalculatedHigh.
        /// </summary>
        private double _hysCalculatedHigh;
        private string _tooltipHysCalculatedHigh;
        private double _hysCalculatedLow;
        private string _tooltipHysCalculatedLow;
        private ImageSource _imageHelper;
        /// <summary>
        /// Starts hidden so no help image shows until UpdateContent meets a mode that has one.
        /// </summary>
        private Visibility _imageHelperVisibility = Visibility.Hidden;

        /// <summary>
        /// The Mode setter runs UpdateContent here only when Disable's value differs from the
        /// field's initial zero.
        /// </summary>
        public ActionPanelComparatorViewModel()
        {
            PanelCmd = new PanelCommand(this);
            ModeList = ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum.GetMapAction();
            Mode = (int)ComparatorEnum.Action.Disable;
        }

        #region outside

        ///<summary>
        ///PanelCmd    
        ///</summary>
        public PanelCommand PanelCmd
        {
            get { return _panelCmd; }
            set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;

                OnPropertyChanged("PanelCmd");
            }
        }

        #endregion

        #region internal

        #region override

        /// <summary>
        /// Fills the editor from the bound command and returns without change if Cmd is not an
        /// ActionComparator. DisableUpdate keeps each setter's UpdateContent from running on a
        /// half-loaded set of values.
        /// </summary>
        protected override void OnBind()
        {
            ActionComparator cmd = Cmd as ActionComparator;
            if(cmd == null) return;
            DisableUpdate = true;
            Mode = cmd.Mode;
            // The command stores thresholds and percents as strings; they become doubles here.
            RefHigh = OptionHelper.DoubleFromString(cmd.RefHigh);
            RefHighHys = OptionHelper.DoubleFromString(cmd.RefHighHysPer);
            RefLow = OptionHelper.DoubleFromString(cmd.RefLow);
            RefLowHys = OptionHelper.DoubleFromString(cmd.RefLowHysPer);
            DelayOn = cmd.DelayOn;
            DelayOff = cmd.DelayOff;
            Refresh();
            DisableUpdate = false;
        }

        /// <summary>
        /// Writes the edited values into the same command object and returns it; a Cmd of another
        /// type comes back untouched. Doubles are written with the invariant culture, so 12.5 is
        /// stored as "12.5" whatever the user's locale.
        /// </summary>
        protected override BaseAction OnSaveAndGetCommand()
        {
            ActionComparator cmd = Cmd as ActionComparator;
            if(cmd == null) return Cmd;
            cmd.Mode = Mode;
            cmd.RefHigh = RefHigh.ToString(CultureInfo.InvariantCulture);
            cmd.RefHighHysPer = RefHighHys.ToString(CultureInfo.InvariantCulture);
            cmd.RefLow = RefLow.ToString(CultureInfo.InvariantCulture);
            cmd.RefLowHysPer = RefLowHys.ToString(CultureInfo.InvariantCulture);
            cmd.DelayOn = DelayOn;
            cmd.DelayOff = DelayOff;
            return Cmd;
        }

        /// <summary>
        /// Takes unit, resolution and limits from the function's dynamic settings; if those are not
        /// comparator settings the current limits stay as they are.
        /// </summary>
        protected override void OnRefresh()
        {
            var dynset = Fn.GetDynamicSettings() as DynamicSettingsComparator;
            if (dynset != null)
            {
                SetLimit(dynset.LabelUnit, dynset.Resolution, dynset.LimitMin, dynset.LimitMax);
            }
        }

        /// <summary>
        /// Copies only from a panel that holds a comparator view model; its thresholds are already
        /// doubles, so no string parsing is needed.
        /// </summary>
        protected override void OnCopyFrom(ActionPanelViewModel ap)
        {
            var vm = ap.ActionPanel.Vm as ActionPanelComparatorViewModel;
            if(vm == null) return;
            DisableUpdate = true;
            Mode = vm.Mode;
            RefHigh = vm.RefHigh;
            RefHighHys = vm.RefHighHys;
            RefLow = vm.RefLow;
            RefLowHys = vm.RefLowHys;
            DelayOn = vm.DelayOn;
            DelayOff = vm.DelayOff;
            DisableUpdate = false;
            UpdateContent();
        }

        /// <summary>
        /// Applies unit, range and resolution as one batch, so the Resolution setter does not start
        /// its own UpdateContent and the refresh runs once at the end.
        /// </summary>
        public void SetLimit(string label, int res, double min, double max)
        {
            DisableUpdate = true;
            UnitLabel = label;
            Min = min;
            Max = max;
            Resolution = res;
            DisableUpdate = false;
            UpdateContent();
        }

        /// <summary>
        /// Discards edits by reapplying the bound command through PasteCommand.
        /// </summary>
        protected override void OnReload()
        {
            PasteCommand(Cmd);
        }

        protected override void OnDefault()
        {
        }

        /// <summary>
        /// Same loading as OnBind but from a pasted command; non-comparator commands are ignored,
        /// and a single UpdateContent follows the batch.
        /// </summary>
        protected override void OnPasteCommand(BaseAction cmd)
        {
            ActionComparator com = cmd as ActionComparator;
            if(com == null) return;
            DisableUpdate = true;
            Mode = com.Mode;
            RefHigh = OptionHelper.DoubleFromString(com.RefHigh);
            RefHighHys = OptionHelper.DoubleFromString(com.RefHighHysPer);
            RefLow = OptionHelper.DoubleFromString(com.RefLow);
            RefLowHys = OptionHelper.DoubleFromString(com.RefLowHysPer);
            DelayOn = com.DelayOn;
            DelayOff = com.DelayOff;
            DisableUpdate = false;
            UpdateContent();
        }

        #endregion

        #region other

        public IDictionary<int, string> ModeList
        {
            get { return _modeList; }
            set
            {
                if (Equals(_modeList, value)) return;
                _modeList = value;

                OnPropertyChanged("ModeList");
            }
        }

        /// <summary>
        /// Any mode change redraws the panel through UpdateContent.
        /// </summary>
        public int Mode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                    OnPropertyChanged("Mode");

                    UpdateContent();
                }
            }
        }

        /// <summary>
        /// A new value is kept only when it differs by more than 0.00001; for example 10 to
        /// 10.000005 is dropped and 10 stays. Each accepted change reruns UpdateContent, which
        /// rounds the value to the resolution and may set it once more.
        /// </summary>
        public double RefHigh
        {
            get { return _refHigh; }
            set
            {
                if (_refHigh == value) return;
                if (Math.Abs(_refHigh - value) > 0.00001)
                {
                    _refHigh = value;
                    OnPropertyChanged("RefHigh");

                    UpdateContent();
                }
            }
        }

        /// <summary>
        /// Same 0.00001 tolerance and UpdateContent rule as RefHigh.
        /// </summary>
        public double RefLow
        {
            get { return _refLow; }
            set
            {
                if (_refLow == value) return;
                if (Math.Abs(_refLow - value) > 0.00001)
                {
                    _refLow = value;
                    OnPropertyChanged("RefLow");

                    UpdateContent();
                }
            }
        }

        /// <summary>
        /// Percent value; same tolerance and update rule as RefHigh, but UpdateContent does not
        /// round it.
        /// </summary>
        public double RefHighHys
        {
            get { return _refHighHys; }
            set
            {
                if (_refHighHys == value) return;
                if (Math.Abs(_refHighHys - value) > 0.00001)
                {
                    _refHighHys = value;
                    OnPropertyChanged("RefHighHys");

                    UpdateContent();
                }
            }
        }

        public double RefLowHys
        {
            get { return _refLowHys; }
            set
            {
                if (_refLowHys == value) return;
                if (Math.Abs(_refLowHys - value) > 0.00001)
                {
                    _refLowHys = value;
                    OnPropertyChanged("RefLowHys");

                    UpdateContent();
                }
            }
        }

        /// <summary>
        /// Delays play no part in visibility or rounding, so the setter only notifies.
        /// </summary>
        public int DelayOn
        {
            get { return _delayOn; }
            set
            {
                if (_delayOn == value) return;
                _delayOn = value;

                OnPropertyChanged("DelayOn");
            }
        }

        public int DelayOff
        {
            get { return _delayOff; }
            set
            {
                if (_delayOff == value) return;
                _delayOff = value;

                OnPropertyChanged("DelayOff");
            }
        }

        public string UnitLabel
        {
            get { return _unitLabel; }
            set
            {
                if (String.Equals(_unitLabel, value, StringComparison.Ordinal)) return;
                _unitLabel = value;

                OnPropertyChanged("UnitLabel");
            }
        }

        /// <summary>
        /// A change reruns UpdateContent so the step and threshold rounding follow the new number
        /// of decimals.
        /// </summary>
        public int Resolution
        {
            get { return _resolution; }
            set
            {
                if (_resolution != value)
                {
                    _resolution = value;
                    OnPropertyChanged("Resolution");

                    UpdateContent();
                }
            }
        }

        /// <summary>
        /// Min and Max only notify; SetLimit runs the refresh after setting them.
        /// </summary>
        public double Min
        {
            get { return _min; }
            set
            {
                if (_min == value) return;
                _min = value;

                OnPropertyChanged("Min");
            }
        }

        public double Max
        {
            get { return _max; }
            set
            {
                if (_max == value) return;
                _max = value;

                OnPropertyChanged("Max");
            }
        }

        public double Increment
        {
            get { return _increment; }
            set
            {
                if (_increment == value) return;
                _increment = value;

                OnPropertyChanged("Increment");
            }
        }

        public Visibility VisibilityReferenceHigh
        {
            get { return _visibilityReferenceHigh; }
            set
            {
                if (_visibilityReferenceHigh == value) return;
                _visibilityReferenceHigh = value;

                OnPropertyChanged("VisibilityReferenceHigh");
            }
        }

        public Visibility VisibilityReferenceLow
        {
            get { return _visibilityReferenceLow; }
            set
            {
                if (_visibilityReferenceLow == value) return;
                _visibilityReferenceLow = value;

                OnPropertyChanged("VisibilityReferenceLow");
            }
        }

        public Visibility VisibilityReferenceHighHysPer
        {
            get { return _visibilityReferenceHighHysPer; }
            set
            {
                if (_visibilityReferenceHighHysPer == value) return;
                _visibilityReferenceHighHysPer = value;

                OnPropertyChanged("VisibilityReferenceHighHysPer");
            }
        }

        public Visibility VisibilityReferenceLowHysPer
        {
            get { return _visibilityReferenceLowHysPer; }
            set
            {
                if (_visibilityReferenceLowHysPer == value) return;
                _visibilityReferenceLowHysPer = value;

                OnPropertyChanged("VisibilityReferenceLowHysPer");
            }
        }

        public Visibility VisibilityDelays
        {
            get { return _visibilityDelays; }
            set
            {
                if (_visibilityDelays == value) return;
                _visibilityDelays = value;

                OnPropertyChanged("VisibilityDelays");
            }
        }

        public Visibility VisibilityExtra
        {
            get { return _visibilityExtra; }
            set
            {
                if (_visibilityExtra == value) return;
                _visibilityExtra = value;

                OnPropertyChanged("VisibilityExtra");
            }
        }

        public string TooltipHysCalculatedHigh
        {
            get { return _tooltipHysCalculatedHigh; }
            set
            {
                if (String.Equals(_tooltipHysCalculatedHigh, value, StringComparison.Ordinal)) return;
                _tooltipHysCalculatedHigh = value;

                OnPropertyChanged("TooltipHysCalculatedHigh");
            }
        }

        public string TooltipHysCalculatedLow
        {
            get { return _tooltipHysCalculatedLow; }
            set
            {
                if (String.Equals(_tooltipHysCalculatedLow, value, StringComparison.Ordinal)) return;
                _tooltipHysCalculatedLow = value;

                OnPropertyChanged("TooltipHysCalculatedLow");
            }
        }

        /// <summary>
        /// Recomputes everything the view derives from mode, thresholds and resolution, and does
        /// nothing while DisableUpdate is set. Steps run in order: visibility and help image, step
        /// and rounding, hysteresis tooltips, then the action text.
        /// </summary>
        public void UpdateContent()
        {
            if(DisableUpdate) return;
            // All five input groups start hidden so each mode only shows the ones it uses; modes
            // not listed, such as Disable, leave them all hidden.
            VisibilityReferenceHigh = VisibilityReferenceLow = VisibilityReferenceHighHysPer = VisibilityReferenceLowHysPer = VisibilityDelays = Visibility.Hidden;

            // Delays show in all six listed modes; single-threshold modes add that threshold and
            // its percent, the two hysteresis-is-threshold modes add both thresholds without
            // percents, and Inside and Outside show all four inputs.
            switch ((ComparatorEnum.Action)Mode)
            {
                case ComparatorEnum.Action.AboveHighThreashold:
                    VisibilityDelays = VisibilityReferenceHighHysPer = VisibilityReferenceHigh = Visibility.Visible;

                    ImageHelper = ObjectTypeManager.Instance.LoadImage("FunctionManager/Comparator/HigherThanHysteresis.svg");
                    ImageHelperVisibility = Visibility.Visible;
                    break;
                case ComparatorEnum.Action.AboveHystLowTh:
                    VisibilityDelays = VisibilityReferenceLow = VisibilityReferenceHigh = Visibility.Visible;

                    ImageHelper = ObjectTypeManager.Instance.LoadImage("FunctionManager/Comparator/HigherThanHysteresisIsLowThreshold.svg");
                    ImageHelperVisibility = Visibility.Visible;
                    break;
                case ComparatorEnum.Action.BelowLowThreashold:
                    VisibilityDelays = VisibilityReferenceLowHysPer = VisibilityReferenceLow = Visibility.Visible;

                    ImageHelper = ObjectTypeManager.Instance.LoadImage("FunctionManager/Comparator/LowerThanHysteresis.svg");
                    ImageHelperVisibility = Visibility.Visible;
                    break;
                case ComparatorEnum.Action.BelowHystHighTh:
                    VisibilityDelays = VisibilityReferenceLow = VisibilityReferenceHigh = Visibility.Visible;

                    ImageHelper = ObjectTypeManager.Instance.LoadImage("FunctionManager/Comparator/LowerThanHysteresisIsHighThreshold.svg");
                    ImageHelperVisibility = Visibility.Visible;
                    break;
                case ComparatorEnum.Action.Inside:
                    VisibilityReferenceLowHysPer = VisibilityReferenceLow = VisibilityReferenceHighHysPer = VisibilityReferenceHigh = VisibilityDelays = Visibility.Visible;

                    ImageHelper = ObjectTypeManager.Instance.LoadImage("FunctionManager/Comparator/InsideLTAndHT.svg");
                    ImageHelperVisibility = Visibility.Visible;
                    break;
                case ComparatorEnum.Action.Outside:
                    VisibilityReferenceLowHysPer = VisibilityReferenceLow = VisibilityReferenceHighHysPer = VisibilityReferenceHigh = VisibilityDelays = Visibility.Visible;

                    ImageHelper = ObjectTypeManager.Instance.LoadImage("FunctionManager/Comparator/OutsideLTAndHT.svg");
                    ImageHelperVisibility = Visibility.Visible;
                    break;
                // The last loaded image stays assigned but hidden.
                default: 
                    ImageHelperVisibility = Visibility.Hidden;
                    break;
            }

            // Resolution 1, 2 or 3 gives steps 0.1, 0.01 or 0.001 and rounds both thresholds to
            // that many decimals; any other value, 0 included, uses step 1 and whole numbers. Each
            // assignment goes through the setter, which reruns UpdateContent only when rounding
            // moved the value by more than 0.00001.
            switch (Resolution)
            {
                case 1:
                    Increment = 0.1;
                    RefHigh = Math.Round(RefHigh, 1);
                    RefLow = Math.Round(RefLow, 1);
                    break;
                case 2:
                    Increment = 0.01;
                    RefHigh = Math.Round(RefHigh, 2);
                    RefLow = Math.Round(RefLow, 2);
                    break;
                case 3:
                    RefHigh = Math.Round(RefHigh, 3);
                    RefLow = Math.Round(RefLow, 3);
                    Increment = 0.001;
                    break;
                default:
                    Increment = 1;
                    RefHigh = Math.Round(RefHigh);
                    RefLow = Math.Round(RefLow);
                    break;
            }

            // High band is RefHigh lowered by RefHighHys percent, e.g. 50 with 10 gives 50 - 5 =
            // 45, rounded to Resolution decimals; if either value is 0 the band equals RefHigh.
            if (_refHigh != 0 && _refHighHys != 0)
            {
                _hysCalculatedHigh = _refHigh - (_refHigh * _refHighHys / 100);
                _hysCalculatedHigh = Math.Round(_hysCalculatedHigh, _resolution);
            }
            else
            {
                _hysCalculatedHigh = _refHigh;
            }

            TooltipHysCalculatedHigh = _hysCalculatedHigh.ToString(CultureInfo.InvariantCulture);

            // Low band mirrors it upward: RefLow 20 with 10 percent gives 20 + 2 = 22.
            if (_refLow != 0 && _refLowHys != 0)
            {
                _hysCalculatedLow = _refLow + (_refLow * _refLowHys / 100);
                _hysCalculatedLow = Math.Round(_hysCalculatedLow, _resolution);
            }
            else
            {
                _hysCalculatedLow = _refLow;
            }

            TooltipHysCalculatedLow = _hysCalculatedLow.ToString(CultureInfo.InvariantCulture);

            DisableUpdate = false;
            RefreshText();
        }

        /// <summary>
        /// Shows the selected mode's label as the panel's action text, or an empty string when Mode
        /// has no entry in ModeList.
        /// </summary>
        protected override void OnRefreshText()
        {
            if (ModeList.ContainsKey(Mode))
            {
                PanelVm.ActionTxt = ModeList[Mode];
            }
            else
            {
                PanelVm.ActionTxt = "";
            }
        }

        /// <summary>
        /// Null or empty commands return at once and only "Help" is handled, opening the help page
        /// for the current mode. For a mode without a page, such as Disable, link stays null and
        /// nothing opens.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if(string.IsNullOrEmpty(cmd)) return;
            if (cmd == "Help")
            {
                WebHelpLink link = null;
                switch ((ComparatorEnum.Action)Mode)
                {
                    case ComparatorEnum.Action.AboveHighThreashold:
                        link = new WebHelpLink(Links.Functions.Comparator.HigherThanHysteresis);
                        break;
                    case ComparatorEnum.Action.AboveHystLowTh:
                        link = new WebHelpLink(Links.Functions.Comparator.HigherThanHysteresisIsLowThreshold);
                        break;
                    case ComparatorEnum.Action.BelowLowThreashold:
                        link = new WebHelpLink(Links.Functions.Comparator.LowerThanHysteresis);
                        break;
                    case ComparatorEnum.Action.BelowHystHighTh:
                        link = new WebHelpLink(Links.Functions.Comparator.LowerThanHysteresisIsHighThreshold);
                        break;
                    case ComparatorEnum.Action.Inside:
                        link = new WebHelpLink(Links.Functions.Comparator.Inside);
                        break;
                    case ComparatorEnum.Action.Outside:
                        link = new WebHelpLink(Links.Functions.Comparator.Outside);
                        break;
                }
                if(link != null) link.OpenLink();
            }
        }

        public ImageSource ImageHelper
        {
            get { return _imageHelper; }
            set
            {
                if (Equals(_imageHelper, value)) return;
                _imageHelper = value;

                OnPropertyChanged("ImageHelper");
            }
        }

        public Visibility ImageHelperVisibility
        {
            get { return _imageHelperVisibility; }
            set
            {
                if (_imageHelperVisibility == value) return;
                _imageHelperVisibility = value;

                OnPropertyChanged("ImageHelperVisibility");
            }
        }
        #endregion

        #endregion
    }
