/*
 * Base view model for one element's icon panel, keeping the element it was built with and exposing
 * panel visibility and a live-update counter to the view. Reload and Init are the public entry
 * points. Each runs its subclass hook first and only then adjusts the counter and visibility, so a
 * hook still sees the previous values.
 */
using System.Windows;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon
{
    public class PanelIconBaseViewModel : BaseViewModel
    {
        protected Model.Core.IElement _iEle;
        public PanelIconBaseViewModel(Model.Core.IElement iEle) => _iEle = iEle;

        private Visibility _PanelVisibility = Visibility.Collapsed;

        public Visibility PanelVisibility
        {
            get { return _PanelVisibility; }
            set
            {
                if (_PanelVisibility == value)
                {
                    return;
                }

                _PanelVisibility = value;
                OnPropertyChanged(nameof(PanelVisibility));
            }
        }

        private int _CntLiveUpdate;

        public int CntLiveUpdate
        {
            get { return _CntLiveUpdate; }
            set
            {
                if (_CntLiveUpdate == value)
                {
                    return;
                }

                _CntLiveUpdate = value;
                OnPropertyChanged(nameof(CntLiveUpdate));
            }
        }

        public void Reload()
        {
            OnReload();
            CntLiveUpdate++;
            // The counter stops at 1000. From 1000 the increment first sets 1001, raising a
            // change, and this step resets it to 1000, raising another.
            if (CntLiveUpdate > 1000)
            {
                CntLiveUpdate = 1000;
            }
            PanelVisibility = Visibility.Visible;
        }

        protected virtual void OnReload()
        {
        }

        public void Init()
        {
            OnInit();
            // Init returns the panel to its constructed state: counter 0 and Collapsed.
            CntLiveUpdate = 0;
            PanelVisibility = Visibility.Collapsed;
        }

        protected virtual void OnInit()
        {

        }

        protected static IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
    }
}
