/*
 * Turns NLog events into grid rows and controls which log levels the grid shows. The constructor
 * registers with LogViewModelManager outside the designer, creates the command and the row list,
 * sets tooltips and calls UpdateFilter once. Publish builds a row for each event, then appends and
 * selects it through the application dispatcher helper, dropping the oldest row once 1000 are
 * held. Four level toggles, with Error and Warning on at start, are flipped by string commands
 * from LogMonitorCommand. Each flip reruns UpdateFilter, which swaps toolbar icons and rebuilds
 * FilterCriteria; hidden rows stay in LogList, and the clipboard copy applies the same toggles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using NLog;
using DevExpress.Data.Filtering;

using FENTATIA.UI;
using FENTATIA.UI.Common;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Logs;
using FENTATIA.UI.MainView.FlyOut.Psw;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.MainView.LogMonitor
{
    public class LogMonitorViewModel : BaseViewModel, ILogObserver, IResettable
    {
        /// <summary>
        /// Used only by ExecuteFindElement to reach MainPanel; when it is null, that command does
        /// nothing.
        /// </summary>
        private readonly MainViewViewModel _mvvm;

        /// <summary>
        /// Rows in arrival order, oldest at index 0, capped at 1000 by Publish; Delete, Reset and
        /// the "Delete" command all empty it.
        /// </summary>
        private AsyncObservableCollection<LogMonitorRow> _logList;
        private LogMonitorRow _selectedRow;
        private LogMonitorRow _selectedRows;
        private LogMonitorCommand _panelCmd;
        private string[] _mandatoryTags;
        private string[] _optionalTags;
        private string[] _avoidTags;
        private string _name;
        /// <summary>
        /// Initial toggle state: Error and Warning rows are visible, Info and Debug are hidden; the
        /// constructor's UpdateFilter call turns these into icons and criteria.
        /// </summary>
        private bool _toggleError = true;
        private bool _toggleWarning = true;
        private bool _toggleInfo;
        private bool _toggleDebug;
        private ImageSource _imageError;
        private ImageSource _imageWarning;
        private ImageSource _imageInfo;
        private ImageSource _imageDebug;
        private string _toggleErrorTooltip;
        private string _toggleWarningTooltip;
        private string _toggleInfoTooltip;
        private string _toggleDebugTooltip;
        /// <summary>
        /// Filter exposed for the grid, rebuilt by UpdateFilter as an InOperator over the enabled
        /// levels; changing it never removes rows from LogList.
        /// </summary>
        private CriteriaOperator _filterCriteria;

        public LogMonitorViewModel(MainViewViewModel mvvm)
        {
            _mvvm = mvvm;
            Name = "LogMonitorViewModel";
            // A throwaway DependencyObject is created only to read the design-mode flag; in the
            // designer the instance never subscribes to the global log manager, so it receives no
            // events there.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LogViewModelManager.Instance.AddObserver(this);
            }
            PanelCmd = new LogMonitorCommand(this);
            LogList = new AsyncObservableCollection<LogMonitorRow>();

            // Tooltip texts come from the localization keys through their string conversion.
            ToggleErrorTooltip = (string)Keys.Application.Log.ShowErrors;
            ToggleWarningTooltip = (string)Keys.Application.Log.ShowWarnings;
            ToggleInfoTooltip = (string)Keys.Application.Log.ShowInfo;
            ToggleDebugTooltip = (string)Keys.Application.Log.ShowCyclicalInfo;
            // Must run after the toggle fields hold their defaults; with Error and Warning on, the
            // filter becomes Level in (Error, Fatal, Warn), those two toolbar icons show, and the
            // other two use the hide icon.
            UpdateFilter();
        }

        public AsyncObservableCollection<LogMonitorRow> LogList
        {
            get { return _logList; }
            private set
            {
                if (Equals(_logList, value)) return;
                _logList = value;
                OnPropertyChanged("LogList");
            }
        }
        public LogMonitorRow SelectedRow
        {
            get { return _selectedRow; }
            set
            {
                if (Equals(_selectedRow, value)) return;
                _selectedRow = value;
                OnPropertyChanged("SelectedRow");
            }
        }
        public LogMonitorRow SelectedRows
        {
            get { return _selectedRows; }
            set
            {
                if (Equals(_selectedRows, value)) return;
                _selectedRows = value;
                OnPropertyChanged("SelectedRows");
            }
        }
        public LogMonitorCommand PanelCmd
        {
            get
            {
                return _panelCmd;
            }
            set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        /// <summary>
        /// Publish event with Logger
        /// </summary>
        /// <param name="published"></param>
        public void Publish(LogEventInfo published)
        {
            // Null events are dropped, and the next check drops Off as well as Trace, so rows only
            // ever carry Debug, Info, Warn, Error or Fatal.
            if (published == null) return;
            //Filter Trace
            if (published.Level == LogLevel.Trace || published.Level == LogLevel.Off) return;
            // Group text is "Unknown" when there is no TAGS property, and a non-string TAGS value
            // gives null. A value longer than three characters loses its first two characters and
            // its last one: "xxAxis1y" (8 chars) gives Substring(2, 5) = "Axis1". Shorter values
            // are kept whole.
            var tag = "Unknown";
            if (published.Properties.ContainsKey("TAGS"))
            {
                tag = published.Properties["TAGS"] as string;
                if (!string.IsNullOrEmpty(tag) && tag.Length > 3) tag = tag.Substring(2, tag.Length - 3);
            }
            int? tagId = null;

            if (published.Properties.ContainsKey("TagId"))
            {
                // Only a TagId boxed as int survives the as-cast; any other type leaves tagId
                // null, so the row gets no id and its id button stays collapsed.
                tagId = published.Properties["TagId"] as int?;
            }

            // Time keeps only hours, minutes and seconds in invariant 24-hour form, so rows from
            // different days look alike; FormattedMessage is the message with its arguments filled
            // in.
            var row = new LogMonitorRow
            {
                Level = published.Level,
                LogTime = published.TimeStamp.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                LogGroup = tag,
                LogMessage = published.FormattedMessage,
                LogId = tagId,
                ButtonIdVisibility = tagId.HasValue ? Visibility.Visible : Visibility.Collapsed
            };

            //Icon
            if (published.Level == LogLevel.Debug)
            {
               // Debug, Info and Warn get their own icons; every other level that reaches here,
               // that is Error and Fatal, falls through to the error icon.
               row.LogIcon = ObjectTypeManager.Instance.LoadImage("Log/ShowCyclicalInfo.svg");
            }
            else if (published.Level == LogLevel.Info)
            {
                row.LogIcon = ObjectTypeManager.Instance.LoadImage("Log/ShowInfo.svg");
            }
            else if (published.Level == LogLevel.Warn)
            {
                row.LogIcon = ObjectTypeManager.Instance.LoadImage("Log/ShowWarnings.svg");
            }
            else
            {
                row.LogIcon = ObjectTypeManager.Instance.LoadImage("Log/ShowErrors.svg");
            }

            // Building the row happens on the caller's thread; only the list change and the
            // selection are handed over with DispatcherPriority.Normal, and they sit in one
            // delegate so the size check, removal and add stay together.
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                //Remove First Item
                if (LogList.Count >= 1000)
                {
                    // At 1000 rows the first, oldest row is removed before adding, so the count
                    // stays at 1000: it drops to 999, then returns to 1000.
                    LogList.Remove(LogList.ElementAt(0));
                }
                LogList.Add(row);
                // Each new row becomes SelectedRow, so the selection always follows the latest
                // entry, including rows the filter hides.
                SelectedRow = row;
            }, DispatcherPriority.Normal);

        }
        /// <summary>
        /// Clears rows only; toggles and FilterCriteria are unchanged, matching Reset and the
        /// "Delete" command.
        /// </summary>
        public void Delete()
        {
            LogList.Clear();
        }

        #region ILogObserver
        public string[] MandatoryTags
        {
            get { return _mandatoryTags; }
            private set
            {
                if (Equals(_mandatoryTags, value)) return;
                _mandatoryTags = value;
                OnPropertyChanged("MandatoryTags");
            }
        }
        public string[] OptionalTags
        {
            get { return _optionalTags; }
            private set
            {
                if (Equals(_optionalTags, value)) return;
                _optionalTags = value;
                OnPropertyChanged("OptionalTags");
            }
        }
        public string[] AvoidTags
        {
            get { return _avoidTags; }
            private set
            {
                if (Equals(_avoidTags, value)) return;
                _avoidTags = value;
                OnPropertyChanged("AvoidTags");
            }
        }
        public string Name
        {
            get { return _name; }
            protected set
            {
                if (string.Equals(_name, value, System.StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }
        
        /// <summary>
        /// Reset log list
        /// </summary>
        public void Reset()
        {
            LogList.Clear();
        }
        #endregion

        #region ExecuteCommand
        public void ExecutePanelCmd(string cmd)
        {
            // Null or empty commands are ignored, and a name that matches no case falls through
            // the switch with no effect.
            if (string.IsNullOrEmpty(cmd)) return;
            switch (cmd)
            {
                case "Delete":
                    {
                        LogList.Clear();
                        break;
                    }
                case "ClipBoard":
                    {
                        // Builds text only from rows whose level is currently toggled on, one line
                        // each as time, group and message separated by spaces. Fatal rows go with
                        // the Error toggle.
                        var bossText = string.Empty;
                        foreach (var row in LogList)
                        {
                            // Matching uses the level's Name string; an empty LogList, or no
                            // enabled level, puts an empty string on the clipboard.
                            switch (row.Level.Name)
                            {
                                case "Error":
                                case "Fatal":
                                    if (ToggleError)
                                        bossText += row.LogTime + " " + row.LogGroup + " " + row.LogMessage + Environment.NewLine;
                                    break;
                                case "Warn":
                                    if (ToggleWarning)
                                        bossText += row.LogTime + " " + row.LogGroup + " " + row.LogMessage + Environment.NewLine;
                                    break;
                                case "Info":
                                    if (ToggleInfo)
                                        bossText += row.LogTime + " " + row.LogGroup + " " + row.LogMessage + Environment.NewLine;
                                    break;
                                case "Debug":
                                    if (ToggleDebug)
                                        bossText += row.LogTime + " " + row.LogGroup + " " + row.LogMessage + Environment.NewLine;
                                    break;
                            }
                        }
                        UwpClipboard.SetText(bossText);
                        break;
                    }
                // Toggling only flips the flag and refreshes icons and criteria through
                // UpdateFilter; no rows are added or removed, so turning a level back on reveals
                // its earlier rows.
                case "ToggleError":
                    ToggleError = !ToggleError;
                    UpdateFilter();
                    break;
                case "ToggleWarning":
                    ToggleWarning = !ToggleWarning;
                    UpdateFilter();
                    break;
                case "ToggleInfo":
                    ToggleInfo = !ToggleInfo;
                    UpdateFilter();
                    break;
                case "ToggleDebug":
                    ToggleDebug = !ToggleDebug;
                    UpdateFilter();
                    break;
            }
        }
        public void ExecuteFindElement(int? cmd)
        {
            // A null id is ignored; the int command parameter arrives here as int? and is passed
            // on to MainPanel.SelectFuction only when both _mvvm and MainPanel exist.
            if (cmd == null) return;
            _mvvm?.MainPanel?.SelectFuction((int)cmd);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The four toggle setters only raise change notification; callers must run UpdateFilter
        /// afterwards, as ExecutePanelCmd does, or the icons and FilterCriteria stay stale.
        /// </summary>
        public bool ToggleError
        {
            get { return _toggleError; }
            set
            {
                if (_toggleError == value) return;
                _toggleError = value;
                OnPropertyChanged("ToggleError");
            }
        }
        public bool ToggleWarning
        {
            get { return _toggleWarning; }
            set
            {
                if (_toggleWarning == value) return;
                _toggleWarning = value;
                OnPropertyChanged("ToggleWarning");
            }
        }
        public bool ToggleInfo
        {
            get { return _toggleInfo; }
            set
            {
                if (_toggleInfo == value) return;
                _toggleInfo = value;
                OnPropertyChanged("ToggleInfo");
            }
        }
        public bool ToggleDebug
        {
            get { return _toggleDebug; }
            set
            {
                if (_toggleDebug == value) return;
                _toggleDebug = value;
                OnPropertyChanged("ToggleDebug");
            }
        }
        /// <summary>
        /// Toolbar icons per level, set by UpdateFilter to either the level's show icon or the
        /// shared HideLogs icon.
        /// </summary>
        public ImageSource ImageError
        {
            get { return _imageError; }
            set
            {
                if (Equals(_imageError, value)) return;
                _imageError = value;
                OnPropertyChanged("ImageError");
            }
        }
        public ImageSource ImageWarning
        {
            get { return _imageWarning; }
            set
            {
                if (Equals(_imageWarning, value)) return;
                _imageWarning = value;
                OnPropertyChanged("ImageWarning");
            }
        }
        public ImageSource ImageInfo
        {
            get { return _imageInfo; }
            set
            {
                if (Equals(_imageInfo, value)) return;
                _imageInfo = value;
                OnPropertyChanged("ImageInfo");
            }
        }
        public ImageSource ImageDebug
        {
            get { return _imageDebug; }
            set
            {
                if (Equals(_imageDebug, value)) return;
                _imageDebug = value;
                OnPropertyChanged("ImageDebug");
            }
        }
        public string ToggleErrorTooltip
        {
            get { return _toggleErrorTooltip; }
            set
            {
                if (string.Equals(_toggleErrorTooltip, value, System.StringComparison.Ordinal)) return;
                _toggleErrorTooltip = value;
                OnPropertyChanged("ToggleErrorTooltip");
            }
        }
        public string ToggleWarningTooltip
        {
            get { return _toggleWarningTooltip; }
            set
            {
                if (string.Equals(_toggleWarningTooltip, value, System.StringComparison.Ordinal)) return;
                _toggleWarningTooltip = value;
                OnPropertyChanged("ToggleWarningTooltip");
            }
        }
        public string ToggleInfoTooltip
        {
            get { return _toggleInfoTooltip; }
            set
            {
                if (string.Equals(_toggleInfoTooltip, value, System.StringComparison.Ordinal)) return;
                _toggleInfoTooltip = value;
                OnPropertyChanged("ToggleInfoTooltip");
            }
        }
        public string ToggleDebugTooltip
        {
            get { return _toggleDebugTooltip; }
            set
            {
                if (string.Equals(_toggleDebugTooltip, value, System.StringComparison.Ordinal)) return;
                _toggleDebugTooltip = value;
                OnPropertyChanged("ToggleDebugTooltip");
            }
        }

        public CriteriaOperator FilterCriteria
        {
            get => _filterCriteria;
            set
            {
                if (Equals(_filterCriteria, value)) return;
                _filterCriteria = value;
                OnPropertyChanged("FilterCriteria");
            }
        }

        #endregion

        #region Filter 

        /// <summary>
        /// Update log icon and filter. 
        /// </summary>
        private void UpdateFilter()
        {
            //Images 
            var imagePath = ToggleError ? "Log/ShowErrors.svg" : "Log/HideLogs.svg";
            // Each level shows its own icon when enabled and the shared HideLogs icon when not;
            // with Info off, for example, "Log/HideLogs.svg" is loaded.
            ImageError = ObjectTypeManager.Instance.LoadImage(imagePath);
            imagePath = ToggleWarning ? "Log/ShowWarnings.svg" : "Log/HideLogs.svg";
            ImageWarning = ObjectTypeManager.Instance.LoadImage(imagePath);
            imagePath = ToggleInfo ? "Log/ShowInfo.svg" : "Log/HideLogs.svg";
            ImageInfo = ObjectTypeManager.Instance.LoadImage(imagePath);
            imagePath = ToggleDebug ? "Log/ShowCyclicalInfo.svg" : "Log/HideLogs.svg";
            ImageDebug = ObjectTypeManager.Instance.LoadImage(imagePath);
            
            //Filter
            CriteriaOperator _colFilterFill1;
            // Enabled levels are listed in toggle order, and the Error toggle adds both Error and
            // Fatal, so with all four on the list is Error, Fatal, Warn, Info, Debug.
            var n = new List<LogLevel>();
            if (ToggleError)
            {
                n.Add(LogLevel.Error);
                n.Add(LogLevel.Fatal);
            }
            if (ToggleWarning)
            {
                n.Add(LogLevel.Warn);
            }
            if (ToggleInfo)
            {
                n.Add(LogLevel.Info);
            }
            if (ToggleDebug)
            {
                n.Add(LogLevel.Debug);
            }

            // The criterion keeps rows whose Level property is one of the listed LogLevel values,
            // the same objects Publish stores on each row.
            List<CriteriaOperator> criteriaList = new List<CriteriaOperator>
            {
                new InOperator("Level", n)
            };
            _colFilterFill1 = null;
            // criteriaList holds a single entry, so the loop combines only that InOperator with
            // the initial null.
            foreach (var c in criteriaList)
            {
                _colFilterFill1 &= c;
            }

            // Assigning FilterCriteria raises change notification only when Equals reports the new
            // criteria as different.
            FilterCriteria = _colFilterFill1;
        }
        #endregion
    }
}
