/*
 * Edits a math function that has up to four formulas. The constructor wraps an existing function
 * model or creates a new one, then loads the enable switches. It then builds the editor, the input
 * link page, the options and inputs pages, and one formula view model, control and page for each
 * formula. The switches for formulas 2 to 4 feed UpdateFlags, which keeps them chained, packs them
 * into a bit mask, sets the formula visibilities and narrows the signal list. OnSaveViewModel
 * writes the note, icon, mask and each page back to the model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;
using FENTATIA.UI.FunctionManagers.FxMath.Pages;
using FENTATIA.UI.FunctionManagers.FxMath.Pages.Editor;
using FENTATIA.UI.FunctionManagers.FxMath.Pages.Formula;
using FENTATIA.UI.FunctionManagers.FxMath.Pages.LinkInputs;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers.FxMath
{
    public class MathViewModel : FunctionManagerBaseViewModel
    {
        private FunctionManagerPageViewModel _pageOptions;
        private FunctionManagerPageViewModel _pageInputs;
        private LinkPageViewModel _pageLinkInputs;
        private PageFormula _pageFormula1;
        private PageFormula _pageFormula2;
        private PageFormula _pageFormula3;
        private PageFormula _pageFormula4;

        private FormulaViewModel _formula1;
        private FormulaViewModel _formula2;
        private FormulaViewModel _formula3;
        private FormulaViewModel _formula4;

        private EditorViewModel _editor;

        /// <summary>
        /// Bit mask of the enabled extra formulas, built in UpdateFlags as 1 for formula 2, 2 for
        /// formula 3 and 4 for formula 4. It is written to the model on save.
        /// </summary>
        private int _flags;
        /// <summary>
        /// True while LoadFlags assigns the three switches, so their setters skip UpdateFlags; one
        /// UpdateFlags call follows once all three are set.
        /// </summary>
        private bool _disableUpdate;
        private bool _enable2;
        private bool _enable3;
        private bool _enable4;
        private Visibility _visibilityFormula2;
        private Visibility _visibilityFormula3;
        private Visibility _visibilityFormula4;
        /// <summary>
        /// Whether the switch for formula 3 (and, below, formula 4) may be turned on; both are set
        /// only by UpdateFlags.
        /// </summary>
        private bool _formula3Checkable;
        private bool _formula4Checkable;

        public FnMath FxModel { get; }

        public MathViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            // A given function is converted to the FnMath type; with none, a fresh model is
            // created and marked as newly created.
            if (iFun != null)
            {
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnMath>(iFun);
            }
            else
            {
                FxModel = new FnMath();
                NewCreated = true;
            }

            FxBaseModel = FxModel;

            UserNote = FxModel.UserNote.Content.Value;

            // LoadFlags only uses FxModel, so it can run before any page or formula view model
            // exists.
            LoadFlags();

            Editor = new EditorViewModel(FxModel);

            // The link page takes the model's local inputs with the analog input filter. It must
            // exist before the inputs page and the four formulas, which all receive it.
            LinkPageInputs = new LinkPageViewModel(FxModel.LocalInputs, LocalGroupHelper.GetFilterAnalogInputs(), this);
            AddToPageLinks(LinkPageInputs);

            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            PageInputs = new FunctionManagerPageViewModel(new InputUc(), GroupOptions, LinkPageInputs, this);

            // The options page is the one selected first.
            PageOptions.IsSelected = true;

            Formula1 = new FormulaViewModel(0, LinkPageInputs, FxModel, FxModel.Formula1, this);
            Formula2 = new FormulaViewModel(1, LinkPageInputs, FxModel, FxModel.Formula2, this);
            Formula3 = new FormulaViewModel(2, LinkPageInputs, FxModel, FxModel.Formula3, this);
            Formula4 = new FormulaViewModel(3, LinkPageInputs, FxModel, FxModel.Formula4, this);

            // Each formula control gets its view model as data context, and the view model is
            // given the control's text edit so it can reach the formula text box.
            var f1 = new FormulaUc { DataContext = Formula1 };
            Formula1.TextEditFormulaTxt = f1.GetTextEdit();
            var f2 = new FormulaUc { DataContext = Formula2 };
            Formula2.TextEditFormulaTxt = f2.GetTextEdit();
            var f3 = new FormulaUc { DataContext = Formula3 };
            Formula3.TextEditFormulaTxt = f3.GetTextEdit();
            var f4 = new FormulaUc { DataContext = Formula4 };
            Formula4.TextEditFormulaTxt = f4.GetTextEdit();

            // All four formula pages share the same inputs page and link page; selecting one
            // points the link page at that formula.
            PageFormula1 = new PageFormula(f1, "F1", Formula1, PageInputs, LinkPageInputs, this);
            PageFormula2 = new PageFormula(f2, "F2", Formula2, PageInputs, LinkPageInputs, this);
            PageFormula3 = new PageFormula(f3, "F3", Formula3, PageInputs, LinkPageInputs, this);
            PageFormula4 = new PageFormula(f4, "F4", Formula4, PageInputs, LinkPageInputs, this);

            // PostLoad runs only after every page and formula has been built.
            PostLoad();
        }

        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            FxModel.Icon.Content.Value = IconSelected.Key;
            // _flags already holds the chained switches from the last UpdateFlags call.
            FxModel.Flags.Content.Value = _flags;

            // pages...
            Editor?.Save();
            LinkPageInputs?.Save();
            // Formula 1 is saved plainly; formulas 2 to 4 are each told whether their switch is
            // off.
            Formula1?.Save();

            Formula2?.Save(!Enable2);
            Formula3?.Save(!Enable3);
            Formula4?.Save(!Enable4);
        }

        public FunctionManagerPageViewModel PageOptions
        {
            get => _pageOptions;
            set
            {
                if (Equals(_pageOptions, value)) return;
                _pageOptions = value;
                OnPropertyChanged(nameof(PageOptions));
            }
        }

        public FunctionManagerPageViewModel PageInputs
        {
            get => _pageInputs;
            set
            {
                if (Equals(_pageInputs, value)) return;
                _pageInputs = value;
                OnPropertyChanged(nameof(PageInputs));
            }
        }

        public LinkPageViewModel LinkPageInputs
        {
            get => _pageLinkInputs;
            set
            {
                if (Equals(_pageLinkInputs, value)) return;
                _pageLinkInputs = value;
                OnPropertyChanged(nameof(LinkPageInputs));
            }
        }

        public PageFormula PageFormula1
        {
            get => _pageFormula1;
            set
            {
                if (Equals(_pageFormula1, value)) return;
                _pageFormula1 = value;
                OnPropertyChanged(nameof(PageFormula1));
            }
        }

        public PageFormula PageFormula2
        {
            get => _pageFormula2;
            set
            {
                if (Equals(_pageFormula2, value)) return;
                _pageFormula2 = value;
                OnPropertyChanged(nameof(PageFormula2));
            }
        }

        public PageFormula PageFormula3
        {
            get => _pageFormula3;
            set
            {
                if (Equals(_pageFormula3, value)) return;
                _pageFormula3 = value;
                OnPropertyChanged(nameof(PageFormula3));
            }
        }

        public PageFormula PageFormula4
        {
            get => _pageFormula4;
            set
            {
                if (Equals(_pageFormula4, value)) return;
                _pageFormula4 = value;
                OnPropertyChanged(nameof(PageFormula4));
            }
        }

        public FormulaViewModel Formula1
        {
            get => _formula1;
            set
            {
                if (Equals(_formula1, value)) return;
                _formula1 = value;
                OnPropertyChanged(nameof(Formula1));
            }
        }

        public FormulaViewModel Formula2
        {
            get => _formula2;
            set
            {
                if (Equals(_formula2, value)) return;
                _formula2 = value;
                OnPropertyChanged(nameof(Formula2));
            }
        }

        public FormulaViewModel Formula3
        {
            get => _formula3;
            set
            {
                if (Equals(_formula3, value)) return;
                _formula3 = value;
                OnPropertyChanged(nameof(Formula3));
            }
        }

        public FormulaViewModel Formula4
        {
            get => _formula4;
            set
            {
                if (Equals(_formula4, value)) return;
                _formula4 = value;
                OnPropertyChanged(nameof(Formula4));
            }
        }

        protected override void OnDisposePages()
        {
            // Releases the link page's bindings when the pages are disposed.
            LinkPageInputs?.Unbind();
        }

        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("Math0", CustomIconHelper.GetIcon("Math0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Math1", CustomIconHelper.GetIcon("Math1")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Math2", CustomIconHelper.GetIcon("Math2")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Math3", CustomIconHelper.GetIcon("Math3")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Math4", CustomIconHelper.GetIcon("Math4")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Math5", CustomIconHelper.GetIcon("Math5")));

            // Picks the entry whose key equals the icon stored in the model; a key that matches
            // none gives FirstOrDefault's default pair.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        protected override void OnLoadFunctionSignals()
        {
            // All four output signals are always listed here; UpdateSignalList later narrows which
            // ones are shown, based on the enable mask.
            SignalList.Clear();
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
            AddSignalLinks(FxModel.SigMain);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain2));
            AddSignalLinks(FxModel.SigMain2);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain3));
            AddSignalLinks(FxModel.SigMain3);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain4));
            AddSignalLinks(FxModel.SigMain4);

            OnUpdateSignalProperty();
            VisibleSignalTest = true;
        }

        /// <summary>
        /// Collects the signal ids to show and hands them to the base filter: the main signal
        /// always, plus the second, third and fourth when their flag is set in _flags. Example:
        /// with formulas 2 and 3 enabled, the list holds SigMain, SigMain2 and SigMain3.
        /// </summary>
        private void UpdateSignalList()
        {
            var sel = (MultigateEnum.FlagEnable)_flags;
            IList<int> list = new List<int>();
            list.Add(FxModel.SigMain.UId);
            if (sel.HasFlag(MultigateEnum.FlagEnable.Two))
            {
                list.Add(FxModel.SigMain2.UId);
            }

            if (sel.HasFlag(MultigateEnum.FlagEnable.Three))
            {
                list.Add(FxModel.SigMain3.UId);
            }

            if (sel.HasFlag(MultigateEnum.FlagEnable.Four))
            {
                list.Add(FxModel.SigMain4.UId);
            }

            UpdateSignalListFilterCriteria(list);
        }

        protected override void OnUpdateSignalProperty()
        {
            SignalPropertyChange(FxModel.SigMain);
            SignalPropertyChange(FxModel.SigMain2);
            SignalPropertyChange(FxModel.SigMain3);
            SignalPropertyChange(FxModel.SigMain4);
        }

        public EditorViewModel Editor
        {
            get => _editor;
            set
            {
                if (Equals(_editor, value)) return;
                _editor = value;
                OnPropertyChanged(nameof(Editor));
            }
        }

        /// <summary>
        /// Reads the stored mask into the three switches with UpdateFlags suppressed, then runs
        /// UpdateFlags once. This brings checkability, visibility, the model's dynamic settings and
        /// the signal filter in line with the loaded state. The fields start false, so only the
        /// bits that are set actually change a switch.
        /// </summary>
        private void LoadFlags()
        {
            _disableUpdate = true;
            var sel = (MultigateEnum.FlagEnable)FxModel.Flags.Content.Value;
            Enable2 = sel.HasFlag(MultigateEnum.FlagEnable.Two);
            Enable3 = sel.HasFlag(MultigateEnum.FlagEnable.Three);
            Enable4 = sel.HasFlag(MultigateEnum.FlagEnable.Four);
            _disableUpdate = false;
            UpdateFlags();
        }

        /// <summary>
        /// Keeps the switches chained: formula 3 can be on only when formula 2 is, and formula 4
        /// only when formula 3 is. Clearing Enable3 or Enable4 here goes through their setters,
        /// which call UpdateFlags again, so this method can run nested more than once. Example:
        /// Enable2 off with Enable3 and Enable4 on gives both checkables false, both switches
        /// cleared, mask 0, formulas 2 to 4 collapsed and only SigMain listed.
        /// </summary>
        private void UpdateFlags()
        {
            if (_disableUpdate) return;

            Formula3Checkable = Enable2;
            Formula4Checkable = Enable3 && Formula3Checkable;

            Enable3 = Enable3 && Formula3Checkable;
            Enable4 = Enable4 && Formula4Checkable;

            // Example: formulas 2 and 3 on with 4 off gives 1 | 2 = 3.
            _flags = 0;
            _flags |= Enable2 ? 1 : 0;
            _flags |= Enable3 ? 2 : 0;
            _flags |= Enable4 ? 4 : 0;

            Formula2Visibility = Enable2 ? Visibility.Visible : Visibility.Collapsed;
            Formula3Visibility = Enable3 ? Visibility.Visible : Visibility.Collapsed;
            Formula4Visibility = Enable4 ? Visibility.Visible : Visibility.Collapsed;

            // Pushes the new mask to the model at once, not only on save.
            FxModel.StoreDynamicSettings(_flags);

            UpdateSignalList();
        }

        public bool Enable2
        {
            get => _enable2;
            set
            {
                if (_enable2 == value) return;
                _enable2 = value;
                OnPropertyChanged(nameof(Enable2));
                // Each real change of a switch re-runs the chaining and refresh in UpdateFlags,
                // unless LoadFlags has suppressed it.
                UpdateFlags();
            }
        }

        public bool Enable3
        {
            get => _enable3;
            set
            {
                if (_enable3 == value) return;
                _enable3 = value;
                OnPropertyChanged(nameof(Enable3));
                UpdateFlags();
            }
        }

        public bool Enable4
        {
            get => _enable4;
            set
            {
                if (_enable4 == value) return;
                _enable4 = value;
                OnPropertyChanged(nameof(Enable4));
                UpdateFlags();
            }
        }

        public Visibility Formula2Visibility
        {
            get => _visibilityFormula2;
            set
            {
                if (_visibilityFormula2 == value) return;
                _visibilityFormula2 = value;
                OnPropertyChanged(nameof(Formula2Visibility));
            }
        }

        public Visibility Formula3Visibility
        {
            get => _visibilityFormula3;
            set
            {
                if (_visibilityFormula3 == value) return;
                _visibilityFormula3 = value;
                OnPropertyChanged(nameof(Formula3Visibility));
            }
        }

        public Visibility Formula4Visibility
        {
            get => _visibilityFormula4;
            set
            {
                if (_visibilityFormula4 == value) return;
                _visibilityFormula4 = value;
                OnPropertyChanged(nameof(Formula4Visibility));
            }
        }

        public bool Formula3Checkable
        {
            get => _formula3Checkable;
            set
            {
                if (_formula3Checkable == value) return;
                _formula3Checkable = value;
                OnPropertyChanged(nameof(Formula3Checkable));
            }
        }

        public bool Formula4Checkable
        {
            get => _formula4Checkable;
            set
            {
                if (_formula4Checkable == value) return;
                _formula4Checkable = value;
                OnPropertyChanged(nameof(Formula4Checkable));
            }
        }
    }
}
