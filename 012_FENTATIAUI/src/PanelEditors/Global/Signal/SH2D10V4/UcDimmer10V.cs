/*
 * Sets up the editor panel for a DimmerSmart10V option. The control hands out its DataContext as a
 * UcDimmer10VViewModel, which mirrors six double settings: PointOff and Point10 through Point90.
 * OnLoad casts Option once into _opt. Undo, default and save all use that cached reference, so
 * they do nothing until OnLoad has run with a DimmerSmart10V. Undo, default and copy only fill the
 * view-model properties. The option itself changes only in OnSave, which writes all six values
 * back.
 */
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dimmer;
using FENTATIA.Model.Common;
using System;

using System.Windows.Controls;

using FENTATIA.Localization;


namespace FENTATIA.UI.PanelEditors.Global.Signal.SH2D10V4
{
    /// <summary>
    /// Interaktionslogik für UcDimmer10V.xaml
    /// </summary>
    public partial class UcDimmer10V : UserControl, IGlobalEditorPanel
    {
        public UcDimmer10V()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null if DataContext is not a UcDimmer10VViewModel.
        /// </summary>
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private UcDimmer10VViewModel ViewModel
        {
            get { return DataContext as UcDimmer10VViewModel; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    public class UcDimmer10VViewModel : GlobalPanelBaseSignalViewModel
    {
        /// <summary>
        /// Reference to Option as DimmerSmart10V. It is null before OnLoad and whenever Option is
        /// some other type.
        /// </summary>
        private DimmerSmart10V _opt;
        private double _pointOff;
        private double _point10;
        private double _point30;
        private double _point50;
        private double _point70;
        private double _point90;

        protected override void OnLoad()
        {
            _opt = Option as DimmerSmart10V;
        }

        /// <summary>
        /// Puts the six values last stored in the option back into the view model, discarding
        /// unsaved edits.
        /// </summary>
        protected override void OnUndo()
        {
            if (_opt == null)
                return;

            PointOff = _opt.PointOff.Value;
            Point10 = _opt.Point10.Value;
            Point30 = _opt.Point30.Value;
            Point50 = _opt.Point50.Value;
            Point70 = _opt.Point70.Value;
            Point90 = _opt.Point90.Value;
        }

        /// <summary>
        /// Loads each setting's Default into the view model only; the option keeps its stored Value
        /// until OnSave runs.
        /// </summary>
        protected override void OnDefault()
        {
            if (_opt == null)
                return;

            PointOff = _opt.PointOff.Default;
            Point10 = _opt.Point10.Default;
            Point30 = _opt.Point30.Default;
            Point50 = _opt.Point50.Default;
            Point70 = _opt.Point70.Default;
            Point90 = _opt.Point90.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Reads from the other panel's view model rather than its option, so that panel's
            // unsaved edits are copied too. Returns early when that view model is null or of
            // another type.
            if (!(gp.GetViewModel() is UcDimmer10VViewModel vm))
                return;

            PointOff = vm.PointOff;
            Point10 = vm.Point10;
            Point30 = vm.Point30;
            Point50 = vm.Point50;
            Point70 = vm.Point70;
            Point90 = vm.Point90;
        }

        protected override void OnSave()
        {
            // Without a DimmerSmart10V to write to, edits stay only in the view model.
            if (_opt == null)
                return;

            // Each value is written as it stands. No range or ordering between the six points is
            // checked in this class.
            _opt.PointOff.Value = PointOff;
            _opt.Point10.Value = Point10;
            _opt.Point30.Value = Point30;
            _opt.Point50.Value = Point50;
            _opt.Point70.Value = Point70;
            _opt.Point90.Value = Point90;
        }

        public double PointOff
        {
            get { return _pointOff; }
            set
            {
                // Plain == on doubles means an equal value raises no notification. NaN never
                // equals itself, so assigning NaN raises PropertyChanged every time.
                if (_pointOff == value)
                    return;
                _pointOff = value;
                OnPropertyChanged(nameof(PointOff));
            }
        }

        public double Point10
        {
            get { return _point10; }
            set
            {
                if (_point10 == value)
                    return;
                _point10 = value;
                OnPropertyChanged(nameof(Point10));
            }
        }

        public double Point30
        {
            get { return _point30; }
            set
            {
                if (_point30 == value)
                    return;
                _point30 = value;
                OnPropertyChanged(nameof(Point30));
            }
        }

        public double Point50
        {
            get { return _point50; }
            set
            {
                if (_point50 == value)
                    return;
                _point50 = value;
                OnPropertyChanged(nameof(Point50));
            }
        }

        public double Point70
        {
            get { return _point70; }
            set
            {
                if (_point70 == value)
                    return;
                _point70 = value;
                OnPropertyChanged(nameof(Point70));
            }
        }

        public double Point90
        {
            get { return _point90; }
            set
            {
                if (_point90 == value)
                    return;
                _point90 = value;
                OnPropertyChanged(nameof(Point90));
            }
        }
        
    }
}
