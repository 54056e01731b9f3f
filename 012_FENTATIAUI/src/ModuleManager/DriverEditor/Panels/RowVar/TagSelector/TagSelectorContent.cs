using System;

using FENTATIA.UI.Controls;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.TagSelector
{
    /// <summary>
    /// Contenuto da aggiornare nel control a seguito di cambiamenti nel view model
    /// </summary>
    public class TagSelectorContent : BaseViewModel
    {
        private TagSelectorViewModel _vm;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="panelRowVarVm">View model della riga</param>
        public TagSelectorContent(PanelRowVarViewModel panelRowVarVm)
        {
            // The row view model is held here so the selector can reach the row it edits.
            PanelBaseViewModel = panelRowVarVm;
        }

        #region [ Properties ]

        private DriverVar _DrvVar;
        public DriverVar DrvVar
        {
            get { return _DrvVar; }
            set
            {
                if (object.Equals(_DrvVar, value))
                    return;
                _DrvVar = value;
                OnPropertyChanged("DrvVar");
            }
        }

        private PanelRowVarViewModel _PanelBaseViewModel;
        public PanelRowVarViewModel PanelBaseViewModel
        {
            get { return _PanelBaseViewModel; }
            set
            {
                if (object.Equals(_PanelBaseViewModel, value))
                    return;
                _PanelBaseViewModel = value;
                OnPropertyChanged("PanelBaseViewModel");
            }
        }
        #endregion [ Properties ]

        /// <summary>
        /// Mappo il view model del Control all'interno del view di questa classe
        /// </summary>
        public void SetViewModel(TagSelectorViewModel vm)
        {
            _vm = vm;
        }

        public void Reload()
        {
            // Reload does nothing until the selector's view model has registered itself through
            // SetViewModel.
            if (_vm != null)
            {
                _vm.Reload();
            }
        }

        public void SetDriverVar(DriverVar drvVar)
        {
            // This goes through the DrvVar setter, so passing the same instance raises no
            // notification.
            DrvVar = drvVar;
        }
    }
}
