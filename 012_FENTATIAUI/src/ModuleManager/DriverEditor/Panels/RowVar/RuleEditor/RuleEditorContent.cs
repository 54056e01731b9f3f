/*
 * Carries the rule list and the parent panel view model into the rule editor. When
 * RuleEditorViewModel.StateContent attaches this content, it also stores a back-reference to that
 * editor view model. Reload uses the reference to ask the editor to refresh its working rows.
 */
#region Using

using System.Collections;
using System.Collections.Generic;
using FENTATIA.Extensions;
using FENTATIA.UI.Controls;

#endregion

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.RuleEditor
{
    public class RuleEditorContent : BaseViewModel
    {

        #region Constructor

        public RuleEditorContent(ICollection<RuleRow> ruleList, PanelRowVarViewModel pbvm)
        {
            this.RuleList = ruleList;
            this.PanelBaseViewModel = pbvm;
        }

        #endregion

        #region Data Fields

        private ICollection<RuleRow> _ruleList;
        private PanelRowVarViewModel _pbvm;
        private RuleEditorViewModel _vm;

        #endregion

        #region Public Members

        public ICollection<RuleRow> RuleList
        {
            get { return _ruleList; }
            set
            {
                if (Equals(_ruleList, value))
                    return;

                _ruleList = value;
                OnPropertyChanged("RuleList");
            }
        }

        public PanelRowVarViewModel PanelBaseViewModel
        {
            get { return _pbvm; }
            set
            {
                if (Equals(_pbvm, value))
                    return;

                _pbvm = value;
                OnPropertyChanged("PanelBaseViewModel");
            }
        }

        /// <summary>
        /// Called from RuleEditorViewModel.StateContent's setter. A later call replaces the view
        /// model stored earlier.
        /// </summary>
        public void SetViewModel(RuleEditorViewModel vm)
        {
            _vm = vm;
        }

        public void Reload()
        {
            // Reload does nothing before SetViewModel has run. After that, the editor recopies
            // RuleList into its working rows when the two differ and a parent panel view model is
            // set.
            if (_vm != null)
                _vm.UploadRuleList();
        }

        #endregion
    }
}
