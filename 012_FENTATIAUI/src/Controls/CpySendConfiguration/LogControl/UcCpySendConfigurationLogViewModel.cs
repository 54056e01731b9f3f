/*
 * Collects NLog events for the copy-send configuration log. It registers with LogViewModelManager
 * on construction outside the designer, wraps each event in
 * UcCpySendConfigurationLogEventInfoViewModel, and keeps only events whose tags include the
 * copy-send marker.
 */
using DevExpress.Xpf.Grid;
using NLog;
using System;
using System.ComponentModel;
using System.Windows;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.CpySendConfiguration.LogControl
{
    public class UcCpySendConfigurationLogViewModel :  BaseUserControlViewModel<UcCpySendConfigurationLogEventInfoViewModel>
    {
        #region Constructors

        public UcCpySendConfigurationLogViewModel()
        {
            Name = "UcCpySendConfigurationLogView";
            // The designer check keeps the design surface from registering with the live log
            // manager.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                LogViewModelManager.Instance.AddObserver(this);
        }
        #endregion

        #region Private Methods

        protected override UcCpySendConfigurationLogEventInfoViewModel GetItemViewModel(NLog.LogEventInfo logItemToPublish)
        {
            return new UcCpySendConfigurationLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcCpySendConfigurationLogEventInfoViewModel vm)
        {
            // string.Format builds " :CpySendConfiguration;", so a tag must appear with that
            // leading space, colon and trailing semicolon to match.
            return vm.Tags.Contains(string.Format(" :{0};", "CpySendConfiguration"));
        }
        #endregion

        #region Methods

        public override void Dispose()
        {
            // Unregisters before the base cleanup, undoing the AddObserver call in the
            // constructor.
            LogViewModelManager.Instance.RemoveObserver(this);
            base.Dispose();
        }

        #endregion
    }
}
