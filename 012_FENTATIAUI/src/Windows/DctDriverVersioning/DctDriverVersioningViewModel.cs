/*
 * Collects log events for the DCT driver versioning window by registering as an observer of the
 * shared log manager. It supplies the base class with a factory that wraps each event in a
 * DctDriverVersioningEventInfoViewModel. It also supplies a tag test that accepts events carrying
 * the DriverDctVersioning marker. The window visibility starts Hidden and turns Visible on the
 * first accepted event only. Unregistering happens through RemoveObserver or Dispose.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Linq;
using FENTATIA.UI.Logs;
using NLog;

using FENTATIA.UI.Windows.DctDriverVersioning;

namespace FENTATIA.UI.Windows.DctDriverVersioning
{
    public class DctDriverVersioningViewModel : BaseUserControlViewModel<DctDriverVersioningEventInfoViewModel>
    {
        #region Fields
        //** 由於顯示功能目前要有隱藏的功能，需要有Property for notify **//
        private Visibility _WindowVisibility;
        //** 由於顯示功能目前要有隱藏的功能，需要有Property for notify **//
        private bool _notifyWindowVisibility;
        #endregion Fields

        #region Properties
        //** 由於顯示功能目前要有隱藏的功能，需要有Property for notify **//
        public Visibility WindowVisibility
        {
            get { return this._WindowVisibility; }
            set
            {
                if (this._WindowVisibility == value) { return; }
                this._WindowVisibility = value;
                this.OnPropertyChanged("WindowVisibility");
            }
        }
        #endregion Properties

        #region Constructor
        public DctDriverVersioningViewModel()
        {
            this.Name = "DctDriverVersioningViewModel";

            this.WindowVisibility = Visibility.Hidden;
            this._notifyWindowVisibility = true;
            // The designer check keeps design-time instances off the singleton log manager; a
            // fresh DependencyObject is enough to query the mode.
            if (false == DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LogViewModelManager.Instance.AddObserver(this);
            }
        }
        #endregion Constructor

        protected override DctDriverVersioningEventInfoViewModel GetItemViewModel(LogEventInfo logItemToPublish)
        {
            return new DctDriverVersioningEventInfoViewModel(logItemToPublish);
        }

        /// <summary>
        /// check logger message has match  DriverDctVersioning type or not
        /// </summary>
        /// <returns> true means message for DriverDctVersioning</returns>
        protected override bool TagsMatch(DctDriverVersioningEventInfoViewModel vm)
        {
            // The built marker is " :DriverDctVersioning;" and is matched as a substring of Tags,
            // so the leading space, colon and trailing semicolon must all be present.
            var tagCheckString = string.Format(" :{0};", "DriverDctVersioning");
            var matchResult = vm.Tags.Contains(tagCheckString);
            // The flag starts true and is cleared on the first match, so visibility switches from
            // Hidden to Visible at most once. Later matches leave visibility alone.
            if (this._notifyWindowVisibility && matchResult)
            {
                //** 由於顯示功能目前要有隱藏的功能，第一次如果是此類訊息才顯示 **//
                this.WindowVisibility = Visibility.Visible;
                this._notifyWindowVisibility = false;
            }
            return matchResult;
        }

        public void RemoveObserver()
        {
            LogViewModelManager.Instance.RemoveObserver(this);
        }
        /// <summary>
        /// Unregisters from the log manager before the base class cleanup runs.
        /// </summary>
        public override void Dispose()
        {
            this.RemoveObserver();
            base.Dispose();
        }
    }
}
