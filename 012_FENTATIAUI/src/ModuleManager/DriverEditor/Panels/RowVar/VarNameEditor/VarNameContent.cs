using System;

using FENTATIA.UI.Controls;
using FENTATIA.Model.ToolBehaviour.Tags;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.VarNameEditor
{
    /// <summary>
    /// Contenuto da aggiornare nel control a seguito di cambiamenti nel view model
    /// </summary>
    public class VarNameContent : BaseViewModel
    {
        private VarNameViewModel _vm;
        /// <summary>
        /// Two fields differ only by case: _vm is the picker's view model, and _Vm is the row view
        /// model exposed as Vm.
        /// </summary>
        private PanelRowVarViewModel _Vm;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="vm">View model della riga</param>
        public VarNameContent(PanelRowVarViewModel vm)
        {
            // Vengono mappate le proprietà a un unica classe perché
            //      il littl basic mvvm non supporta la presenza di più proprietà aggiornabili
            Vm = vm;
        }

        #region [ Properties ]

        public PanelRowVarViewModel Vm
        {
            get { return _Vm; }
            set
            {
                if (object.Equals(_Vm, value))
                    return;
                _Vm = value;
                OnPropertyChanged("Vm");
            }
        }
        #endregion [ Properties ]

        /// <summary>
        /// Mappo il view model del Control all'interno del view di questa classe
        /// </summary>
        public void SetViewModel(VarNameViewModel vm)
        {
            // The picker's view model registers itself here when it receives this content object.
            _vm = vm;
        }
    }
}
