/*
 * Supplies the upload log control's rows. Outside the designer it registers with
 * LogViewModelManager, wraps each published NLog event in a UcUploadLogEventInfoViewModel, and
 * checks each row's tags for " :Upload;". Dispose unregisters it, and TaskView calls Dispose when
 * it handles its own Dispose command.
 */
using NLog;
using System;
using System.ComponentModel;
using System.Windows;
using FENTATIA.Events;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Tasks.ConfigurationUpload.UploadLogControl
{
    public class UcUploadLogViewModel : BaseUserControlViewModel<UcUploadLogEventInfoViewModel>
    {
        #region Constructors
        public UcUploadLogViewModel()
        {
            this.Name = "UploadLogTaskView";
            // The check keeps the designer from registering observers when it creates this view
            // model.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LogViewModelManager.Instance.AddObserver(this);
            }
        }

        #endregion
        #region Methods

        protected override UcUploadLogEventInfoViewModel GetItemViewModel(NLog.LogEventInfo logItemToPublish)
        {
            return new UcUploadLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcUploadLogEventInfoViewModel vm)
        {
            // The format yields " :Upload;", with a leading space and a trailing semicolon, and
            // TagsMatch tests the tags for that exact substring.
            return vm.Tags.Contains(string.Format(" :{0};", "Upload"));
        }

        public override void Dispose()
        {
            base.Dispose();
            LogViewModelManager.Instance.RemoveObserver(this);
        }
        #endregion Methods
    }
}
