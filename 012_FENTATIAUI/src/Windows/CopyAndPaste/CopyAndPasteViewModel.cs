/*
 * A view model for a copy dialog that shows a localized summary of how many locations, modules and
 * functions are involved and lets the user pick which kinds to copy. The constructor sets the
 * title, creates both commands and clears every flag; Init then fills the summary and derives row
 * visibility and default selections from the counts. PanelCommand passes its string parameter to
 * PanelCmdExecute, where "Copy" and "Cancel" set bCopyConfirmed and raise RequestClose, which the
 * window answers by closing. Every setter compares with the stored value and raises a change
 * notification only when it differs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Localization;
using FENTATIA.UI.Controls;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Windows.CopyAndPaste
{
    /// <summary>
    /// Always executable; it only calls BeforeExit. Nothing in this class raises CanExecuteChanged,
    /// so it exists only to satisfy ICommand.
    /// </summary>
    public class ExitCommand : ICommand
    {
        private readonly CopyAndPasteViewModel _vm;
        public ExitCommand(CopyAndPasteViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.BeforeExit();
        public event EventHandler CanExecuteChanged;
    }
    /// <summary>
    /// The parameter is cast to string, so a non-string parameter throws InvalidCastException,
    /// while null passes through and is ignored by PanelCmdExecute.
    /// </summary>
    public class PanelCommand : ICommand
    {
        private readonly CopyAndPasteViewModel _vm;
        public PanelCommand(CopyAndPasteViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.PanelCmdExecute((string)parameter);
        public event EventHandler CanExecuteChanged;
    }
    public class CopyAndPasteViewModel : BaseViewModel
    {
        /// <summary>
        /// The window subscribes in its constructor and closes when this is raised.
        /// </summary>
        public event EventHandler RequestClose;

        #region Properties
        private string title;
        private string summaryText;
        private Visibility visibilityLocation;
        private Visibility visibilityModule;
        private Visibility visibilityFunction;
        private Visibility visibilityLink;
        private ExitCommand exitCmd;
        private PanelCommand panelCmd;
        private bool _CopyConfirmed;
        private bool _CopyLocation;
        private bool _CopyModule;
        private bool _CopyFunction;
        private bool _CopyLink;

        public string Title
        {
            get => title;
            set
            {
                if (string.Equals(title, value, StringComparison.Ordinal)) return;
                title = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Call after construction, because the constructor resets every flag to false. The three
        /// counts fill the localized summary format in this order. Example: Init(2, 0, 3) shows the
        /// location, function and link rows and collapses the module row; location and function
        /// start selected. The link row follows nFunctions, yet bCopyLink always starts unselected.
        /// </summary>
        public void Init(int nLocations, int nModules, int nFunctions)
        {
            SummaryText = string.Format(Keys.Generic.CopyAndPaste.Summary.Localize(), nLocations, nModules, nFunctions);
            VisibilityLocation = nLocations > 0 ? Visibility.Visible : Visibility.Collapsed;
            VisibilityModule = nModules > 0 ? Visibility.Visible : Visibility.Collapsed;
            VisibilityFunction = nFunctions > 0 ? Visibility.Visible : Visibility.Collapsed;
            VisibilityLink = nFunctions > 0 ? Visibility.Visible : Visibility.Collapsed;
            bCopyLocation = nLocations > 0;
            bCopyModule = nModules > 0;
            bCopyFunction = nFunctions > 0;
            bCopyLink = false;
        }

        public string SummaryText
        {
            get => summaryText;
            set
            {
                if (string.Equals(summaryText, value, StringComparison.Ordinal)) return;
                summaryText = value;
                OnPropertyChanged();
            }
        }

        public Visibility VisibilityLocation
        {
            get => visibilityLocation;
            set
            {
                if (visibilityLocation == value) return;
                visibilityLocation = value;
                OnPropertyChanged();
            }
        }
        
        public Visibility VisibilityModule
        {
            get => visibilityModule;
            set
            {
                if (visibilityModule == value) return;
                visibilityModule = value;
                OnPropertyChanged();
            }
        }
        
        public Visibility VisibilityFunction
        {
            get => visibilityFunction;
            set
            {
                if (visibilityFunction == value) return;
                visibilityFunction = value;
                OnPropertyChanged();
            }
        }

        public Visibility VisibilityLink
        {
            get => visibilityLink;
            set
            {
                if (visibilityLink == value) return;
                visibilityLink = value;
                OnPropertyChanged();
            }
        }

        public void PanelCmdExecute(string cmd)
        {
            // Null or empty is ignored, and so is any string other than the two cases below, which
            // falls through the switch without effect.
            if (string.IsNullOrEmpty(cmd)) return;

            switch (cmd)
            {
                case "Copy":
                    Save();
                    break;

                case "Cancel":
                    // Cleared explicitly, so an earlier confirmation does not survive a cancel.
                    bCopyConfirmed = false;
                    CloseWindow();
                    break;
            }
        }

        private void CloseWindow()
        {
            // With no subscriber nothing happens and the window stays open.
            RequestClose?.Invoke(this, EventArgs.Empty);
        }

        private void Save()
        {
            // The flag is set before RequestClose is raised, so it is already true when the window
            // closes.
            bCopyConfirmed = true;
            CloseWindow();
        }

        /// <summary>
        /// The exit command ends here, so executing it neither closes the window nor changes any
        /// flag.
        /// </summary>
        public void BeforeExit()
        {
        }

        public ExitCommand ExitCmd
        {
            get => exitCmd;
            set
            {
                if (Equals(exitCmd, value)) return;
                exitCmd = value;
                OnPropertyChanged();
            }
        }

        public PanelCommand PanelCmd
        {
            get => panelCmd;
            set
            {
                if (Equals(panelCmd, value)) return;
                panelCmd = value;
                OnPropertyChanged();
            }
        }
        #endregion

        public CopyAndPasteViewModel()
        {
            // Localized once, at construction; it is not refreshed if the language changes later.
            Title = Keys.Generic.CopyAndPaste.Title.Localize();
            ExitCmd = new ExitCommand(this);
            PanelCmd = new PanelCommand(this);
            bCopyConfirmed = false;
            bCopyLocation = false;
            bCopyModule = false;
            bCopyFunction = false;
            bCopyLink = false;
        }

        /// <summary>
        /// True only after "Copy"; false initially and after "Cancel".
        /// </summary>
        public bool bCopyConfirmed
        {
            get => _CopyConfirmed;
            set
            {
                if (_CopyConfirmed == value) return;
                _CopyConfirmed = value;
                OnPropertyChanged();
            }
        }
        public bool bCopyLocation
        {
            get => _CopyLocation;
            set
            {
                if (_CopyLocation == value) return;
                _CopyLocation = value;
                OnPropertyChanged();
            }
        }

        public bool bCopyModule
        {
            get => _CopyModule;
            set
            {
                if (_CopyModule == value) return;
                _CopyModule = value;
                OnPropertyChanged();
            }
        }

        public bool bCopyFunction
        {
            get => _CopyFunction;
            set
            {
                if (_CopyFunction == value) return;
                _CopyFunction = value;
                OnPropertyChanged();
            }
        }

        public bool bCopyLink
        {
            get => _CopyLink;
            set
            {
                if (_CopyLink == value) return;
                _CopyLink = value;
                OnPropertyChanged();
            }
        }
    }
}
