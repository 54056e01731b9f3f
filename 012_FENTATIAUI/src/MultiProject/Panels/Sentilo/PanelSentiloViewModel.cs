/*
 * View model for the Sentilo settings panel, holding one editable value, Enable, plus its expander
 * state. The base class fetches the stored DataSentilo and passes it to the overridden hooks.
 * OnReload copies Enable in, OnSave writes it back, OnChangeCheck compares the two, and OnCopyFrom
 * takes Enable from another Sentilo panel.
 */
using System.Windows;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.Settings.Data;
using static FENTATIA.ObjectModel.Settings.DataEnum;

namespace FENTATIA.UI.MultiProject.Panels.Sentilo
{
    /// <summary>Ui panel for "Sentilo" settings.</summary>
    public class PanelSentiloViewModel : PanelBaseViewModel
    {
        #region Parameters

        private bool _sentiloIsCollapsed;
        private Visibility _sentiloVisible;
        private bool _enable;

        #endregion

        #region Constructor

        /// <summary>
        /// The panel starts collapsed and visible. _vm already holds the same value from the base
        /// constructor.
        /// </summary>
        public PanelSentiloViewModel(DataType pType, int pNum, MultiProjectViewModel vm)
            : base(pType, pNum, vm)
        {
            _vm = vm;
            SentiloIsCollapsed = true;
            SentiloVisible = Visibility.Visible;
        }
        #endregion
        #region Properties

        public bool SentiloIsCollapsed
        {
            get => _sentiloIsCollapsed;
            set
            {
                if (_sentiloIsCollapsed == value) return;
                _sentiloIsCollapsed = value;
                OnPropertyChanged();
            }
        }

        public Visibility SentiloVisible
        {
            get => _sentiloVisible;
            set
            {
                if (_sentiloVisible == value) return;
                _sentiloVisible = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Private

        protected override void OnReload(BaseData baseData)
        {
            // Null or other data types, such as Restore's null for an unlisted type, leave Enable
            // unchanged.
            if (baseData is not DataSentilo sentilo)
                return;

            Enable = sentilo.Enable;
        }

        protected override void OnCopyFrom(PanelBaseViewModel source)
        {
            if (source is not PanelSentiloViewModel s)
                return;

            Enable = s.Enable;
        }

        protected override bool OnChangeCheck(BaseData baseData)
        {
            // A missing or mismatched data object counts as no change.
            if (baseData is not DataSentilo sentilo)
                return false;
            // Example: panel Enable true and stored Enable false gives true, meaning there are
            // unsaved edits.
            return Enable != sentilo.Enable;
        }

        protected override void OnSave(BaseData baseData)
        {
            if (baseData is not DataSentilo sentilo)
                return;

            // Only Enable is written; any other DataSentilo fields stay as they were.
            sentilo.Enable = Enable;
        }

        /// <summary>
        /// Returns singleton workspace instance.
        /// </summary>
        private static WorkSpace WorkSpace => WorkSpace.Instance;

        #endregion

        /// <summary>
        /// PanelCmd and the hooks drive this through the setter, which raises PropertyChanged only
        /// on a real change. Reloading an equal value therefore raises no notification.
        /// </summary>
        public bool Enable
        {
            get => _enable;
            set
            {
                if (_enable == value)
                    return;

                _enable = value;
                OnPropertyChanged();
            }
        }
    }
}
