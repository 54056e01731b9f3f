/*
 * Feeds the load-log control. Outside the designer it registers itself with the
 * LogViewModelManager singleton, wraps each published log event in an UcLoadLogEventInfoViewModel,
 * and accepts only items whose Tags contain " :Load;". Dispose unregisters it again.
 */
using System.ComponentModel;
using System.Windows;
using NLog;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Tasks.ConfigurationLoad.LoadLogControl
{
    public class UcLoadLogViewModel : BaseUserControlViewModel<UcLoadLogEventInfoViewModel>
    {
        #region Constructors

        public UcLoadLogViewModel()
        {
            Name = "LoadLogTaskView";
            // A throwaway DependencyObject is used only to query design mode, so the designer
            // never subscribes to the live log manager.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LogViewModelManager.Instance.AddObserver(this);
            }
        }
        #endregion

        #region Methods (Protected)
        
        protected override UcLoadLogEventInfoViewModel GetItemViewModel(LogEventInfo logItemToPublish)
        {
            return new UcLoadLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcLoadLogEventInfoViewModel vm)
        {
            // The match is a plain substring test, including the leading space and the trailing
            // semicolon.
            return vm.Tags.Contains(" :Load;");
        }
        #endregion

        #region Methods (Public)

        public override void Dispose()
        {
            base.Dispose();
            // Without this call the singleton keeps a reference to this view model after the view
            // closes.
            LogViewModelManager.Instance.RemoveObserver(this);   
        }

        #endregion

    }
}
