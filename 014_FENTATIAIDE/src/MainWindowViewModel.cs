/*
 * Holds the state bound to the main window. It restores the window placement from
 * Settings.Default, builds the title from the release version, and holds the loaded and exit
 * commands and the main view model. Every property setter returns early when the value is
 * unchanged and otherwise raises PropertyChanged with the property name. A subscription to ribbon
 * title events rebuilds the title as "<title> - <version>".
 */
using System;
using System.Windows;

using FENTATIA.Events;
using FENTATIA.IDE.Commands;
using FENTATIA.Model.Settings;
using FENTATIA.Model.WorkSpace.Upgrade;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.MainView;
using FENTATIA.UI.ModuleManager;

using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.IDE
{
    public class MainWindowViewModel : BaseViewModel
    {
        private MainPanelViewModel _mainPanel;
        public MainPanelViewModel MainPanel
        {
            get { return _mainPanel; }
            set
            {
                if (object.Equals(_mainPanel, value))
                    return;

                _mainPanel = value;
                OnPropertyChanged("MainPanel");
            }
        }

        private ModuleManagerViewModel _moduleManager;
        public ModuleManagerViewModel ModuleManager
        {
            get { return _moduleManager; }
            set
            {
                if (object.Equals(_moduleManager, value))
                    return;

                _moduleManager = value;
                OnPropertyChanged("ModuleManager");
            }
        }

        #region fields

        /// <summary>
        /// These fields are static, so every construction overwrites them. OnRibbonTitleEvent reads
        /// _sw_version from them.
        /// </summary>
        static ToolRelease _release;
        static string _sw_version;
        #endregion

        #region constructors
        public MainWindowViewModel()
        {
            // The stored state is parsed as a WindowState name. "Normal" restores Normal, while an
            // empty or unknown value gives Maximized.
            if (!Enum.TryParse(Settings.Default.wWindowState, out WindowState wstate))
                wstate = WindowState.Maximized;

            WindowState = wstate;
            Height = Settings.Default.wHeight;
            Width = Settings.Default.wWidth;
            // Top is read from wLocationY and Left from wLocationX.
            Top = Settings.Default.wLocationY;
            Left = Settings.Default.wLocationX;

            WindowTitle = string.Empty;

            _release = new ToolRelease(Settings.Application.FullVersionString);

            // With MainTxt "A" and DateTxt "B", this gives "A B" and the title "IDE - A B".
            _sw_version = _release.MainTxt + " " + _release.DateTxt;
            WindowTitle = "IDE - " + _sw_version;

            LoadedCmd = new LoadedCommand(this);
            ExitCmd = new ExitCommand(this);

            // The subscription is made by event name string, so the handler itself checks the
            // event type.
            EvtService.Subscribe(OnRibbonTitleEvent, "UWP.Model.WorkSpace.Events.RibbonTitleEvent");

            // The main view model is created last, after the title and commands are set.
            MainView = new MainViewViewModel();
        }
        #endregion

        #region Commands
        private LoadedCommand _loadedCmd;
        public LoadedCommand LoadedCmd
        {
            get { return _loadedCmd; }
            set
            {
                if (object.Equals(_loadedCmd, value))
                    return;

                _loadedCmd = value;
                OnPropertyChanged("LoadedCmd");
            }
        }

        private ExitCommand _exitCmd;
        public ExitCommand ExitCmd
        {
            get { return _exitCmd; }
            set
            {
                if (object.Equals(_exitCmd, value))
                    return;

                _exitCmd = value;
                OnPropertyChanged("ExitCmd");
            }
        }

        private MainViewViewModel _mainView;
        public MainViewViewModel MainView
        {
            get { return _mainView; }
            set
            {
                if (object.Equals(_mainView, value))
                    return;

                _mainView = value;
                OnPropertyChanged("MainView");
            }
        }

        /// <summary>
        /// Sets the final splash status once the window has loaded.
        /// </summary>
        public void LoadedCmdExecute()
        {
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.IdeIsReady.ToString());
        }

        /// <summary>
        /// Passes the close request on to the main view model before the application exits.
        /// </summary>
        public void BeforeExit()
        {
            MainView.CloseRequest();
        }
        #endregion
        #region properties
        public WindowState WindowState
        { get { return _wstate; } set { if (_wstate == value) return; _wstate = value; OnPropertyChanged("WindowState"); } }
        WindowState _wstate;

        public double Height
        { get { return _height; } set { if (_height == value) return; _height = value; OnPropertyChanged("Height"); } }
        double _height;

        public double Width
        { get { return _width; } set { if (_width == value) return; _width = value; OnPropertyChanged("Width"); } }
        double _width;

        public double Top
        { get { return _top; } set { if (_top == value) return; _top = value; OnPropertyChanged("Top"); } }
        double _top;

        public double Left
        { get { return _left; } set { if (_left == value) return; _left = value; OnPropertyChanged("Left"); } }
        double _left;

        public string WindowTitle
        { 
            get { return _wTitle; }
            // Uses an ordinal comparison, so two nulls count as equal and raise no notification.
            set {if (string.Equals(_wTitle, value, StringComparison.Ordinal)) return; _wTitle = value; OnPropertyChanged("WindowTitle");}
        }
        string _wTitle;
        #endregion properties
        #region eventhandlers
        private void OnRibbonTitleEvent(IEventArgs ea)
        {
            // A null argument or any other event type is ignored. For example, the title "Plant"
            // becomes "Plant - A B".
            if (ea?.Event is Model.WorkSpace.Events.RibbonTitleEvent rte)
                WindowTitle = rte.Title + " - " + _sw_version;
        }
        #endregion event handlers
        #region privates
        /// <summary>
        /// Resolved from the factory on every access instead of being cached.
        /// </summary>
        static IEventService EvtService => FactoryEventService.GetEventService();
        #endregion privates
    }
}
