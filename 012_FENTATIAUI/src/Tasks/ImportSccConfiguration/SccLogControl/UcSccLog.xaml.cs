/*
 * Shows a log grid restricted to entries tagged for Scc, with an icon and colours chosen from each
 * entry's level. UcSccLogViewModel registers with the shared LogViewModelManager when it is built
 * outside the designer and removes itself in Dispose, so it must be disposed to stop receiving
 * entries. For each incoming NLog event it creates a UcSccLogEventInfoViewModel and keeps it only
 * when TagsMatch accepts it. The control then filters the grid on each entry's timestamp ticks, so
 * only entries logged since the control was created are displayed.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Data.Filtering;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Tasks.ImportSccConfiguration.SccLogControl
{
    /// <summary>
    /// Logique d'interaction pour UcSccLog.xaml
    /// </summary>
    public partial class UcSccLog : UserControl
    {
        public UcSccLog()
        {
            InitializeComponent();
            // Hides entries older than the moment this control was constructed: the criterion
            // compares each row's TickForCurrentDate with DateTime.Now.Ticks taken here, so log
            // lines written before the window opened stay filtered out.
            this.logView.FilterCriteria = CriteriaOperator.Parse("([TickForCurrentDate] >= ?)", DateTime.Now.Ticks);
        }
    }

    public class UcSccLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        public UcSccLogEventInfoViewModel(NLog.LogEventInfo model) : base(model)
        {
            // The event's timestamp in ticks is what the grid filter in UcSccLog compares against.
            TickForCurrentDate = model.TimeStamp.Ticks;
        }

        public System.Windows.Media.SolidColorBrush ForeColor
        {
            get
            {
                return GetForeColor();
            }
        }

        public System.Windows.Media.SolidColorBrush BackColor
        {
            get
            {
                return GetBackColor();
            }
        }

        public string ImageSourceOnLogType
        {
            get
            {
                return GetImageSource();
            }
        }

        private long _TickForCurrentDate;
        public long TickForCurrentDate
        {
            get { return _TickForCurrentDate; }
            set
            {
                // Setting the same value again raises no PropertyChanged notification.
                if (_TickForCurrentDate == value) return;

                _TickForCurrentDate = value;
                this.OnPropertyChanged(nameof(TickForCurrentDate));
            }
        }
        /// <summary>
        /// Warn maps to the warning image, Error and Fatal both to the error image, and every other
        /// level keeps the info image.
        /// </summary>
        private string GetImageSource()
        {
            var imgSource = DefaultLogGraphs.InfoImg;
            if (this.Level == NLog.LogLevel.Warn)
            {
                imgSource = DefaultLogGraphs.WarningImg;
            }
            else if (this.Level == NLog.LogLevel.Error)
            {
                imgSource = DefaultLogGraphs.ErrorImg;
            }
            else if (this.Level == NLog.LogLevel.Fatal)
            {
                imgSource = DefaultLogGraphs.ErrorImg;
            }
            return imgSource;
        }

        private SolidColorBrush GetForeColor()
        {
            // noir par défaut
            SolidColorBrush foreColor = DefaultLogGraphs.InfoFore;
            if (this.Level == NLog.LogLevel.Warn)
            {
                foreColor = DefaultLogGraphs.WarnFore;
            }
            else if (this.Level == NLog.LogLevel.Error)
            {
                foreColor = DefaultLogGraphs.ErrorFore;
            }
            else if (this.Level == NLog.LogLevel.Fatal)
            {
                foreColor = DefaultLogGraphs.ErrorFore;
            }
            return foreColor;
        }

        private SolidColorBrush GetBackColor()
        {
            // Only Warn gets WarnBack; Error, Fatal and every other level end up with ErrorBack.
            SolidColorBrush backColor = DefaultLogGraphs.ErrorBack;
            if (this.Level == NLog.LogLevel.Warn)
            {
                backColor = DefaultLogGraphs.WarnBack;
            }
            else if (this.Level == NLog.LogLevel.Error)
            {
                backColor = DefaultLogGraphs.ErrorBack;
            }
            else if (this.Level == NLog.LogLevel.Fatal)
            {
                backColor = DefaultLogGraphs.ErrorBack;
            }
            return backColor;
        }
    }

    public class UcSccLogViewModel : BaseUserControlViewModel<UcSccLogEventInfoViewModel>
    {
        public UcSccLogViewModel()
        {
            this.Name = "SccLogTaskView";

            // The designer check keeps the XAML designer from registering a view model with the
            // shared log manager.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                FENTATIA.UI.Logs.LogViewModelManager.Instance.AddObserver(this);
            }
        }

        protected override UcSccLogEventInfoViewModel GetItemViewModel(NLog.LogEventInfo logItemToPublish)
        {
            return new UcSccLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcSccLogEventInfoViewModel vm)
        {
            // The format produces " :Scc;", so an entry is kept only when its Tags string contains
            // exactly that sequence, leading space and trailing semicolon included.
            return vm.Tags.Contains(String.Format(" :{0};", "Scc"));
        }     

        public override void Dispose()
        {
            base.Dispose();
            // Unregistering here is the only place the observer leaves the singleton manager;
            // TaskView calls this when it handles its Dispose command.
            FENTATIA.UI.Logs.LogViewModelManager.Instance.RemoveObserver(this);
        }
    }
}
