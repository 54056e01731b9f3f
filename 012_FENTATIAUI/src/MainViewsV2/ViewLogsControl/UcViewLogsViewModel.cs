/*
 * View model for the logs panel. Outside the designer it registers with the shared log manager as
 * an observer, then creates its search and reset commands. It also fills the level-to-label map
 * and starts the level selection at Off. In design mode the constructor stops after setting Name,
 * so the commands and the map stay null. Overrides supply the per-entry view model type and a
 * match test that rejects Trace entries.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.MainViewsV2.ViewLogsControl
{
    public class UcViewLogsViewModel : BaseUserControlViewModel<UcViewLogsEventInfoViewModel>
    {
        public UcViewLogsViewModel()
        {
            Name = "UcViewLogViewModel";

            // Returning here keeps the designer from registering with the live log manager.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) return;

            LogViewModelManager.Instance.AddObserver(this);

            SearchCommand = new UcViewLogsSearchCommand(this);
            ResetCommand = new UcViewLogsClearCommand(this);

            DicLogLevels = new Dictionary<LogLevel, string>();
            // Called once on a fresh dictionary; Dictionary.Add would throw if a level were added
            // twice.
            PopolateDictionatyLogLevels();

            SelectedLogLevel = LogLevel.Off;
        }

        private void PopolateDictionatyLogLevels()
        {

            DicLogLevels.Add(LogLevel.Off, "Off");
            DicLogLevels.Add(LogLevel.Info, "Info");
            DicLogLevels.Add(LogLevel.Warn, "Warn");
            DicLogLevels.Add(LogLevel.Debug, "Debug");
            DicLogLevels.Add(LogLevel.Error, "Error");
            DicLogLevels.Add(LogLevel.Fatal, "Fatal");
            DicLogLevels.Add(LogLevel.Trace, "Trace");
        }

        /// <summary>
        /// Wraps each published log event in the display view model that supplies colors, icon and
        /// tooltip.
        /// </summary>
        protected override UcViewLogsEventInfoViewModel GetItemViewModel(LogEventInfo logItemToPublish)
        {
            return new UcViewLogsEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcViewLogsEventInfoViewModel vm)
        {
            // True for every level except Trace.
            return vm.Level != LogLevel.Trace;
        }

        #region Fields
        private ICommand _SearchCommand;
        private ICommand _ResetCommand;
        #endregion
        #region Properties
        public ICommand SearchCommand
        {
            get { return _SearchCommand; }
            private set
            {
                // Skips the change notification when the same instance is assigned again.
                if (object.Equals(_SearchCommand, value))
                    return;

                _SearchCommand = value;
                OnPropertyChanged(nameof(SearchCommand));
            }
        }
        public ICommand ResetCommand
        {
            get { return _ResetCommand; }
            private set
            {
                if (object.Equals(_ResetCommand, value))
                    return;

                _ResetCommand = value;
                OnPropertyChanged(nameof(ResetCommand));
            }
        }
        private LogLevel _selectedLogLevel;
        public LogLevel SelectedLogLevel
        {
            get { return _selectedLogLevel; }
            set
            {
                // Raises a notification only on a real change; the constructor's assignment of Off
                // raises it only if the field held a different level.
                if (_selectedLogLevel != value)
                {
                    _selectedLogLevel = value;
                    OnPropertyChanged(nameof(SelectedLogLevel));
                }
            }
        }
        private Dictionary<LogLevel, string> _dicLogLevels;
        public Dictionary<LogLevel, string> DicLogLevels
        {
            get { return _dicLogLevels; }
            private set
            {
                if (object.Equals(_dicLogLevels, value))
                    return;

                _dicLogLevels = value;
                OnPropertyChanged(nameof(DicLogLevels));
            }
        }
        #endregion
    }
}
