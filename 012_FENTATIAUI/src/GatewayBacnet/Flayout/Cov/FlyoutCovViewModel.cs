/*
 * Drives a flyout for COV settings on the gateway items, organised as four rows R0 to R3, one per
 * SizeInfo.Resolution value 0 to 3. Each row holds an apply flag, a COV value, a minimum and a
 * visibility, all raising property change notifications. Opening the panel shows the command
 * button and makes visible only the rows whose resolution occurs among checked items of the parent
 * view model's ItemList. When the panel command runs with the parameter "SetCov", the four flag
 * and value pairs are handed back to the parent through FlayoutCovCommand.
 */
using System;
using System.Linq;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using System.Windows.Input;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.GatewayBacnet.Flayout.Cov
{
    public class FlyoutCovViewModel : FlyOutBaseViewModel
    {
        #region ### new/init/load/save ###
        /// <summary>
        /// Parent view model that supplies ItemList for row visibility and receives the applied
        /// values.
        /// </summary>
        private GatewayBacnetViewModel _vm;

        public FlyoutCovViewModel(GatewayBacnetViewModel vm) : base()
        {
            _vm = vm;
            this.Type = "GatewayBacnetCov";
            this.Name = Keys.GatewayBacnet.Cov.Title;
            this.PanelCmdText = Keys.GatewayBacnet.CmdApply;
            // This parameter string is the one OnPanelCmdParameterExecuted matches to apply the
            // values, so the two must stay identical.
            this.PanelCmdParameter = "SetCov";

        }
        #endregion


        #region ### new input properties ###
        /// <summary>
        /// Per row, the Set flag says whether that row's value is to be applied; it is sent to the
        /// parent even when the row is collapsed.
        /// </summary>
        private bool _setCovR0 = false;

        public bool SetCovR0
        {
            get { return this._setCovR0; }
            set
            {
                // Equal values return early, so assigning the same value raises no
                // PropertyChanged; for doubles this is an exact comparison.
                if (this._setCovR0 == value) return;

                this._setCovR0 = value;
                OnPropertyChanged("SetCovR0");
            }
        }

        /// <summary>
        /// Each row's default value starts at its minimum: 1.0, 0.1, 0.01 and 0.001 for R0 to R3,
        /// one decimal step finer per resolution.
        /// </summary>
        private double _covR0 = 1.0;

        public double CovR0
        {
            get { return this._covR0; }
            set
            {
                if (this._covR0 == value) return;

                this._covR0 = value;
                OnPropertyChanged("CovR0");
            }
        }

        /// <summary>
        /// Minimums are exposed for binding but are not passed to FlayoutCovCommand.
        /// </summary>
        private double _covMinR0 = 1.0;

        public double CovMinR0
        {
            get { return this._covMinR0; }
            set
            {
                if (this._covMinR0 == value) return;

                this._covMinR0 = value;
                OnPropertyChanged("CovMinR0");
            }
        }

        /// <summary>
        /// Rows start collapsed; UpdateObjectVisibility decides them each time the panel opens.
        /// </summary>
        private Visibility _visibilityCovR0 = Visibility.Collapsed;

        public Visibility VisibilityCovR0
        {
            get { return this._visibilityCovR0; }
            set
            {
                if (this._visibilityCovR0 == value) return;

                this._visibilityCovR0 = value;
                OnPropertyChanged("VisibilityCovR0");
            }
        }

        private bool _setCovR1 = false;

        public bool SetCovR1
        {
            get { return this._setCovR1; }
            set
            {
                if (this._setCovR1 == value) return;

                this._setCovR1 = value;
                OnPropertyChanged("SetCovR1");
            }
        }

        /// <summary>
        /// Row R1 repeats the R0 pattern with default and minimum 0.1.
        /// </summary>
        private double _covR1 = 0.1;

        public double CovR1
        {
            get { return this._covR1; }
            set
            {
                if (this._covR1 == value) return;

                this._covR1 = value;
                OnPropertyChanged("CovR1");
            }
        }

        private double _covMinR1 = 0.1;

        public double CovMinR1
        {
            get { return this._covMinR1; }
            set
            {
                if (this._covMinR1 == value) return;

                this._covMinR1 = value;
                OnPropertyChanged("CovMinR1");
            }
        }

        private Visibility _visibilityCovR1 = Visibility.Collapsed;

        public Visibility VisibilityCovR1
        {
            get { return this._visibilityCovR1; }
            set
            {
                if (this._visibilityCovR1 == value) return;

                this._visibilityCovR1 = value;
                OnPropertyChanged("VisibilityCovR1");
            }
        }

        private bool _setCovR2 = false;

        public bool SetCovR2
        {
            get { return this._setCovR2; }
            set
            {
                if (this._setCovR2 == value) return;

                this._setCovR2 = value;
                OnPropertyChanged("SetCovR2");
            }
        }

        private double _covR2 = 0.01;

        public double CovR2
        {
            get { return this._covR2; }
            set
            {
                if (this._covR2 == value) return;

                this._covR2 = value;
                OnPropertyChanged("CovR2");
            }
        }

        private double _covMinR2 = 0.01;

        public double CovMinR2
        {
            get { return this._covMinR2; }
            set
            {
                if (this._covMinR2 == value) return;

                this._covMinR2 = value;
                OnPropertyChanged("CovMinR2");
            }
        }

        private Visibility _visibilityCovR2 = Visibility.Collapsed;

        public Visibility VisibilityCovR2
        {
            get { return this._visibilityCovR2; }
            set
            {
                if (this._visibilityCovR2 == value) return;

                this._visibilityCovR2 = value;
                OnPropertyChanged("VisibilityCovR2");
            }
        }

        private bool _setCovR3 = false;

        public bool SetCovR3
        {
            get { return this._setCovR3; }
            set
            {
                if (this._setCovR3 == value) return;

                this._setCovR3 = value;
                OnPropertyChanged("SetCovR3");
            }
        }

        private double _covR3 = 0.001;

        public double CovR3
        {
            get { return this._covR3; }
            set
            {
                if (this._covR3 == value) return;

                this._covR3 = value;
                OnPropertyChanged("CovR3");
            }
        }

        private double _covMinR3 = 0.001;

        public double CovMinR3
        {
            get { return this._covMinR3; }
            set
            {
                if (this._covMinR3 == value) return;

                this._covMinR3 = value;
                OnPropertyChanged("CovMinR3");
            }
        }

        private Visibility _visibilityCovR3 = Visibility.Collapsed;

        public Visibility VisibilityCovR3
        {
            get { return this._visibilityCovR3; }
            set
            {
                if (this._visibilityCovR3 == value) return;

                this._visibilityCovR3 = value;
                OnPropertyChanged("VisibilityCovR3");
            }
        }

        #endregion

        /// <summary>
        /// Recomputes each row from the parent's current ItemList: a row is Visible when at least
        /// one checked item has a non-null BacnetInfoObject with that resolution. Example: checked
        /// items with resolutions 1 and 3 show R1 and R3 and collapse R0 and R2; unchecked items
        /// and items without BacnetInfoObject are ignored.
        /// </summary>
        public void UpdateObjectVisibility()
        {
            // Any stops at the first match, so each row costs at most one pass over ItemList, four
            // passes in all.
            VisibilityCovR0 = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetInfoObject != null && o.BacnetInfoObject.SizeInfo.Resolution == 0) == true ? Visibility.Visible : Visibility.Collapsed;
            VisibilityCovR1 = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetInfoObject != null && o.BacnetInfoObject.SizeInfo.Resolution == 1) == true ? Visibility.Visible : Visibility.Collapsed;
            VisibilityCovR2 = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetInfoObject != null && o.BacnetInfoObject.SizeInfo.Resolution == 2) == true ? Visibility.Visible : Visibility.Collapsed;
            VisibilityCovR3 = _vm.ItemList.Any(o => o.IsChecked == true && o.BacnetInfoObject != null && o.BacnetInfoObject.SizeInfo.Resolution == 3) == true ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Runs on each open: shows the apply button and recomputes the rows from the current
        /// selection.
        /// </summary>
        protected override void OnOpenPanel()
        {
            this.PanelCmdVisibility = Visibility.Visible;

            UpdateObjectVisibility();
        }


        protected override void OnPanelCmdParameterExecuted(string cmd)
        {
            // Null, empty and any parameter other than "SetCov" are ignored.
            if (string.IsNullOrEmpty(cmd)) return;

            if (cmd == "SetCov")
            {
                if (_vm != null)
                {
                    // Argument order is flag then value, R0 to R3; FlayoutCovCommand must read
                    // them in the same order.
                    _vm.FlayoutCovCommand(SetCovR0, CovR0, SetCovR1, CovR1, SetCovR2, CovR2, SetCovR3, CovR3);
                }
            }
        }
    }

    /// <summary>
    /// A second class named PanelCommand, separate from the one in the Commands namespace; it
    /// routes to the flyout's PanelCmdExecute.
    /// </summary>
    public class PanelCommand : ICommand
    {
        private readonly FlyoutCovViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(FlyoutCovViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Unlike the gateway's PanelCommand, a null parameter is passed on as null rather than
            // an empty string; a non-string parameter makes the cast throw.
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
