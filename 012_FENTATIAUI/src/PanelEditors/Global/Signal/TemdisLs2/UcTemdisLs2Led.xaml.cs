/*
 * Panel and view model for a TemdisLs2 LED signal that exposes no settings of its own. The view
 * model answers the load, undo, default, copy and save steps with empty overrides.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.TemdisLs2;

namespace FENTATIA.UI.PanelEditors.Global.Signal.TemdisLs2{
    /// <summary>
    /// Interaction logic for UcTemdisLs2Led.xaml
    /// </summary>
    public partial class UcTemdisLs2Led : UserControl, IGlobalEditorPanel {
        public UcTemdisLs2Led(){
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel(){
            return ViewModel;
        }

        /// <summary>
        /// Null when DataContext is not a UcTemdisLs2LedViewModel, since the as-cast does not
        /// throw.
        /// </summary>
        private UcTemdisLs2LedViewModel ViewModel{get{return DataContext as UcTemdisLs2LedViewModel;}}

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    /// <summary>
    /// Each override is empty, so these steps change nothing in this view model.
    /// </summary>
    public class UcTemdisLs2LedViewModel : GlobalPanelBaseSignalViewModel {
        public UcTemdisLs2LedViewModel() { }

        protected override void OnLoad() {
        }

        protected override void OnUndo(){
        }

        protected override void OnDefault(){
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp){
        }

        protected override void OnSave(){
        }
    }
}
