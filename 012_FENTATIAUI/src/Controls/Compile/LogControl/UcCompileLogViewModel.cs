/*
 * Log view for compile messages. It registers itself by name with LogViewModelManager, wraps each
 * NLog event in a UcCompileLogEventInfoViewModel and keeps only entries tagged for the compile
 * project.
 */
namespace FENTATIA.UI.Controls.Compile.LogControl
{
    using System.ComponentModel;
    using System.Windows;
    using FENTATIA.UI.Logs;

    public class UcCompileLogViewModel
        : BaseUserControlViewModel<UcCompileLogEventInfoViewModel>
    {
        public UcCompileLogViewModel()
        {
            // This name is the key CompileCommand uses to find and reset this log before each
            // compile.
            Name = "UcCompileLogView";

            // Skipped in the designer so design-time instances are not registered; Dispose removes
            // the registration.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LogViewModelManager.Instance.AddObserver(this);
            }
        }

        protected override UcCompileLogEventInfoViewModel GetItemViewModel(NLog.LogEventInfo logItemToPublish)
        {
            return new UcCompileLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcCompileLogEventInfoViewModel vm)
        {
            // Matches the literal " :CompileProject;" inside the tag string.
            return vm.Tags.Contains(string.Format(" :{0};", "CompileProject"));
        }

        public override void Dispose()
        {
            LogViewModelManager.Instance.RemoveObserver(this);

            base.Dispose();
        }
    }
}
