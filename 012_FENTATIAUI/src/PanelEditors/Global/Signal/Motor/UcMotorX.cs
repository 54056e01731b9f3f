/*
 * Sets up the editor panel for a MotorX option. The control exposes its DataContext as a
 * UcMotorXViewModel, which holds one bool, Direction. Undo reads the option's stored Direction,
 * default reads its Default, copy takes Direction from another panel's view model, and save writes
 * it back. Save is the only step that changes the option, and undo, default and save are skipped
 * when Option is not a MotorX.
 */
using FENTATIA.Model.Common;
using System;

using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Motor;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Motor
{
    /// <summary>
    /// Interaktionslogik für UcMotorX.xaml
    /// </summary>
    public partial class UcMotorX : UserControl, IGlobalEditorPanel
    {
        public UcMotorX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields null when DataContext is missing or of another type.
        /// </summary>
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private UcMotorXViewModel ViewModel
        {
            get { return DataContext as UcMotorXViewModel; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    public class UcMotorXViewModel : GlobalPanelBaseSignalViewModel
    {
        private bool _direction;

        protected override void OnUndo()
        {
            if (Option is MotorX opt)
            {
                Direction = opt.Direction.Value;
            }
        }

        protected override void OnDefault()
        {
            if (Option is MotorX opt)
            {
                Direction = opt.Direction.Default;
            }
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // A panel whose view model is null or not a UcMotorXViewModel fails this match, so
            // Direction keeps its value.
            if (gp.GetViewModel() is UcMotorXViewModel vm)
            {
                Direction = vm.Direction;
            }
        }

        protected override void OnSave()
        {
            if (Option is MotorX opt)
            {
                opt.Direction.Value = Direction;
            }
        }

        public bool Direction
        {
            get { return _direction; }
            set
            {
                // Only a real change notifies bindings, so re-applying an unchanged stored value
                // on undo stays silent.
                if (_direction == value)
                    return;
                _direction = value;
                OnPropertyChanged(nameof(Direction));
            }
        }
        
    }
}
