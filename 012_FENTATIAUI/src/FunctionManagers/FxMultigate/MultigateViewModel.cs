/*
 * Backs the editing screen of a multigate function that has up to four formulas. The constructor
 * takes an existing function or creates a new one, then reads the enable flags. It then builds the
 * editor, the input and output link pages, three pages for options, inputs and output signals, and
 * four formula view models, each with its own FormulaUc control and PageFormula tab. The Enable2
 * to Enable4 setters all go through UpdateFlags. UpdateFlags enforces the chain 2 → 3 → 4,
 * rebuilds the packed flag value, shows or hides formulas, filters the signal list and refreshes
 * the output links. OnSaveViewModel writes the note, icon, flags and each page back into FxModel.
 */
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FlagEnable = FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate.MultigateEnum.FlagEnable;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages.Editor;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages.Formula;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.MainView;
using ResourceLoader.Images;
using FENTATIA.Model.Core.Signals;

namespace FENTATIA.UI.FunctionManagers.FxMultigate
{
    public class MultigateViewModel : FunctionManagerBaseViewModel
    {
        #region FxModel
        /// <summary>
        /// The typed function being edited. Every page, formula and signal row reads from and
        /// writes into this one instance.
        /// </summary>
        public FnMultigate FxModel { get; }

        #endregion

        public MultigateViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            // An existing function is converted to FnMultigate through FunHelper. With no
            // function, a fresh model is created and NewCreated marks it as new.
            if (iFun != null)
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnMultigate>(iFun);
            else
            {
                FxModel = new FnMultigate();
                NewCreated = true;
            }

            // The base class gets the same instance, so base members act on the model this class
            // edits.
            FxBaseModel = FxModel;
            // --------------- tab tong quat -----------------------------
            UserNote = FxModel.UserNote.Content.Value;
            // LoadFlags runs before LinkPageOutputs exists, so on this first pass UpdateFlags
            // skips the output refresh through its null check.
            LoadFlags();
            // ---------------------------------Page---------------
            Editor = new EditorViewModel(FxModel);
            // Inputs are offered from the digital-and-analog filter, outputs from the output
            // filter. Both link pages are registered with the base through AddToPageLinks.
            LinkPageInputs = new Pages.LinkInputs.LinkPageViewModel(FxModel.LocalInputs, LocalGroupHelper.GetFilterDigitalAndAnalogInputs(), this, true, true);
            LinkPageOutputs = new Pages.LinkOutputs.LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this, true, true);
            AddToPageLinks(LinkPageInputs);
            AddToPageLinks(LinkPageOutputs);
            PageOptions = new FunctionManagerPageViewModel(new Pages.OptionUc(), GroupOptions, this);
            // Only the inputs and output-signal pages are tied to a link page; the options page
            // has none.
            PageInputs = new FunctionManagerPageViewModel(new Pages.InputUc(), GroupInput, LinkPageInputs, this);
            PageOutputSignals = new FunctionManagerPageViewModel(new Pages.OutputUc(), GroupOutput, LinkPageOutputs, this);

            // The options page is the one selected when the manager opens.
            PageOptions.IsSelected = true;

            // The first argument is the 0-based formula index. All four share LinkPageInputs, and
            // each gets its own formula object from FxModel.
            Formula1 = new FormulaViewModel(0, LinkPageInputs, FxModel, FxModel.Formula1, this);
            Formula2 = new FormulaViewModel(1, LinkPageInputs, FxModel, FxModel.Formula2, this);
            Formula3 = new FormulaViewModel(2, LinkPageInputs, FxModel, FxModel.Formula3, this);
            Formula4 = new FormulaViewModel(3, LinkPageInputs, FxModel, FxModel.Formula4, this);

            // Each control is created with its view model as DataContext. Its text edit is then
            // handed back, so the view model holds a direct reference to its own editor.
            var uc1 = new FormulaUc { DataContext = Formula1 };
            Formula1.TextEditFormulaTxt = uc1.GetTextEdit();
            var uc2 = new FormulaUc { DataContext = Formula2 };
            Formula2.TextEditFormulaTxt = uc2.GetTextEdit();
            var uc3 = new FormulaUc { DataContext = Formula3 };
            Formula3.TextEditFormulaTxt = uc3.GetTextEdit();
            var uc4 = new FormulaUc { DataContext = Formula4 };
            Formula4.TextEditFormulaTxt = uc4.GetTextEdit();
            // All four tabs share PageInputs and LinkPageInputs. Selecting one makes the inputs
            // page current and points the input link page at that tab's formula, as
            // PageFormula.IsSelected shows.
            PageFormula1 = new PageFormula(uc1, "F1", Formula1, PageInputs, LinkPageInputs, this);
            PageFormula2 = new PageFormula(uc2, "F2", Formula2, PageInputs, LinkPageInputs, this);
            PageFormula3 = new PageFormula(uc3, "F3", Formula3, PageInputs, LinkPageInputs, this);
            PageFormula4 = new PageFormula(uc4, "F4", Formula4, PageInputs, LinkPageInputs, this);

            // Called last, so every page and formula view model already exists when it runs.
            PostLoad();
        }

        #region Save
        /// <summary>
        /// Copies the screen state into FxModel. Each page saves itself, and the null-conditional
        /// calls skip any page not built.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            // If OnLoadIcons found no matching key, IconSelected is the default pair and its Key
            // is null.
            FxModel.Icon.Content.Value = IconSelected.Key;
            // _flags holds only the bits rebuilt by the latest UpdateFlags pass.
            FxModel.Flags.Content.Value = _flags;
            Editor?.Save();
            LinkPageInputs?.Save(false);
            LinkPageOutputs?.Save(false);
            // Formula1 always passes false. Formulas 2 to 4 pass true exactly when their Enable
            // switch is off, and what that argument does is decided inside FormulaViewModel.Save.
            Formula1?.Save(false);
            Formula2?.Save(!Enable2);
            Formula3?.Save(!Enable3);
            Formula4?.Save(!Enable4);
        }
        #endregion

        #region PageOptions
        private FunctionManagerPageViewModel _mPageOptions;

        /// <summary>
        /// Like the other view-model properties here, the setter ignores a value equal to the
        /// current one and otherwise raises PropertyChanged with the property name.
        /// </summary>
        public FunctionManagerPageViewModel PageOptions
        {
            get { return _mPageOptions; }
            set
            {
                if (Equals(_mPageOptions, value))
                    return;

                _mPageOptions = value;
                OnPropertyChanged("PageOptions");
            }
        }

        #endregion

        #region PageInput
        private FunctionManagerPageViewModel _mPageInputs;

        public FunctionManagerPageViewModel PageInputs
        {
            get { return _mPageInputs; }
            set
            {
                if (Equals(_mPageInputs, value))
                    return;

                _mPageInputs = value;
                OnPropertyChanged("PageInputs");
            }
        }

        #endregion

        #region PageOutputSignals
        private FunctionManagerPageViewModel _mPageOutputSignals;

        public FunctionManagerPageViewModel PageOutputSignals
        {
            get { return _mPageOutputSignals; }
            set
            {
                if (Equals(_mPageOutputSignals, value))
                    return;

                _mPageOutputSignals = value;
                OnPropertyChanged("PageOutputSignals");
            }
        }

        #endregion
        #region PageFormula1
        private PageFormula _mPageFormula1;

        public PageFormula PageFormula1
        {
            get { return _mPageFormula1; }
            set
            {
                if (Equals(_mPageFormula1, value))
                    return;

                _mPageFormula1 = value;
                OnPropertyChanged("PageFormula1");
            }
        }
        #endregion
        #region PageFormula2
        private PageFormula _mPageFormula2;

        public PageFormula PageFormula2
        {
            get { return _mPageFormula2; }
            set
            {
                if (Equals(_mPageFormula2, value))
                    return;

                _mPageFormula2 = value;
                OnPropertyChanged("PageFormula2");
            }
        }
        #endregion
        #region PageFormula3
        private PageFormula _mPageFormula3;

        public PageFormula PageFormula3
        {
            get { return _mPageFormula3; }
            set
            {
                if (Equals(_mPageFormula3, value))
                    return;

                _mPageFormula3 = value;
                OnPropertyChanged("PageFormula3");
            }
        }
        #endregion
        #region PageFormula4
        private PageFormula _mPageFormula4;

        public PageFormula PageFormula4
        {
            get { return _mPageFormula4; }
            set
            {
                if (Equals(_mPageFormula4, value))
                    return;

                _mPageFormula4 = value;
                OnPropertyChanged("PageFormula4");
            }
        }
        #endregion
        #region LinkPageInputs
        private Pages.LinkInputs.LinkPageViewModel _mLinkPageInputs;

        /// <summary>
        /// One instance is shared by the inputs page, all four formula view models and all four
        /// formula tabs.
        /// </summary>
        public Pages.LinkInputs.LinkPageViewModel LinkPageInputs
        {
            get { return _mLinkPageInputs; }
            set
            {
                if (Equals(_mLinkPageInputs, value))
                    return;

                _mLinkPageInputs = value;
                OnPropertyChanged("LinkPageInputs");
            }
        }
        #endregion
        #region Formula1
        private FormulaViewModel _mFormula1;

        public FormulaViewModel Formula1
        {
            get { return _mFormula1; }
            set
            {
                if (Equals(_mFormula1, value))
                    return;

                _mFormula1 = value;
                OnPropertyChanged("Formula1");
            }
        }
        #endregion
        #region Formula2
        private FormulaViewModel _mFormula2;

        public FormulaViewModel Formula2
        {
            get { return _mFormula2; }
            set
            {
                if (Equals(_mFormula2, value))
                    return;

                _mFormula2 = value;
                OnPropertyChanged("Formula2");
            }
        }
        #endregion
        #region Formula3
        private FormulaViewModel _mFormula3;

        public FormulaViewModel Formula3
        {
            get { return _mFormula3; }
            set
            {
                if (Equals(_mFormula3, value))
                    return;

                _mFormula3 = value;
                OnPropertyChanged("Formula3");
            }
        }
        #endregion
        #region Formula4
        private FormulaViewModel _mFormula4;

        public FormulaViewModel Formula4
        {
            get { return _mFormula4; }
            set
            {
                if (Equals(_mFormula4, value))
                    return;

                _mFormula4 = value;
                OnPropertyChanged("Formula4");
            }
        }
        #endregion
        #region LinkPageOutputs
        private Pages.LinkOutputs.LinkPageViewModel _mLinkPageOutputs;

        public Pages.LinkOutputs.LinkPageViewModel LinkPageOutputs
        {
            get { return _mLinkPageOutputs; }
            set
            {
                if (Equals(_mLinkPageOutputs, value))
                    return;

                _mLinkPageOutputs = value;
                OnPropertyChanged("LinkPageOutputs");
            }
        }
        #endregion



        /// <summary>
        /// Unbinds both link pages when the pages are disposed. The null checks cover pages that
        /// were never created.
        /// </summary>
        protected override void OnDisposePages()
        {
            LinkPageInputs?.Unbind();
            LinkPageOutputs?.Unbind();
        }

        /// <summary>
        /// Offers two icon keys. The selected icon is the entry whose key matches the stored value,
        /// or the default pair when none matches.
        /// </summary>
        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("Multigate0", CustomIconHelper.GetIcon("Multigate0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Multigate1", CustomIconHelper.GetIcon("Multigate1")));
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        /// <summary>
        /// Rebuilds SignalList with one row per main signal, four in all, and registers each
        /// signal's links. It then refreshes signal properties and turns on the signal test.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {
            SignalList.Clear();
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
            AddSignalLinks(FxModel.SigMain);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain2));
            AddSignalLinks(FxModel.SigMain2);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain3));
            AddSignalLinks(FxModel.SigMain3);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain4));
            AddSignalLinks(FxModel.SigMain4);
            // Limiting every row to 0..1 with a step of 1 lets each signal take only the values 0
            // or 1.
            foreach (var row in SignalList)
            {
                row.ValidMax = 1d;
                row.ValidMin = 0d;
                row.Increment = 1d;
            }

            OnUpdateSignalProperty();

            VisibleSignalTest = true;
        }
        /// <summary>
        /// Builds the UIds of the signals that stay listed. SigMain is always kept, and the others
        /// are kept by their flag. For example, flags Enable2|Enable3 keep SigMain, SigMain2 and
        /// SigMain3 and filter out SigMain4.
        /// </summary>
        private void UpdateSignalList()
        {
            // Reads _flags, not the Enable properties, so it must run after _flags is rebuilt;
            // UpdateFlags calls it at the end.
            var f = (FlagEnable)_flags;
            IList<int> ids = new List<int>();
            ids.Add(FxModel.SigMain.UId);
            if (f.HasFlag(FlagEnable.Enable2))
                ids.Add(FxModel.SigMain2.UId);
            if (f.HasFlag(FlagEnable.Enable3))
                ids.Add(FxModel.SigMain3.UId);
            if (f.HasFlag(FlagEnable.Enable4))
                ids.Add(FxModel.SigMain4.UId);

            UpdateSignalListFilterCriteria(ids);
        }
        /// <summary>
        /// Refreshes all four signals whether or not their formula is enabled.
        /// </summary>
        protected override void OnUpdateSignalProperty()
        {
            SignalPropertyChange(FxModel.SigMain);
            SignalPropertyChange(FxModel.SigMain2);
            SignalPropertyChange(FxModel.SigMain3);
            SignalPropertyChange(FxModel.SigMain4);
        }

        #region Editor

        private EditorViewModel _mEditor;

        public EditorViewModel Editor
        {
            get { return _mEditor; }
            set
            {
                if (Equals(_mEditor, value))
                    return;

                _mEditor = value;
                OnPropertyChanged("Editor");
            }
        }
        #endregion

        #region Flags

        /// <summary>
        /// Set while LoadFlags assigns the three Enable properties, so their setters do not each
        /// run UpdateFlags on a partly loaded state. One UpdateFlags pass then runs after all three
        /// are read.
        /// </summary>
        private bool _disableUpdate;
        private void LoadFlags()
        {
            _disableUpdate = true;
            // The stored int is read as FlagEnable bits, and each Enable property takes its own
            // bit.
            var f = (FlagEnable)FxModel.Flags.Content.Value;

            Enable2 = f.HasFlag(FlagEnable.Enable2);
            Enable3 = f.HasFlag(FlagEnable.Enable3);
            Enable4 = f.HasFlag(FlagEnable.Enable4);

            _disableUpdate = false;

            UpdateFlags();
        }

        private void UpdateFlags()
        {
            if (_disableUpdate)
                return;

            // Formula 3 can be checked only when 2 is on, and 4 only when 3 is. For example,
            // Enable2=false, Enable3=true and Enable4=true ends with both Checkable values false
            // and Enable3 and Enable4 forced to false. Forcing an Enable re-enters UpdateFlags
            // through its setter. The inner pass finishes with the new values, and the outer pass
            // then recomputes the same result.
            Formula3Checkable = Enable2;
            Formula4Checkable = Enable3 && Formula3Checkable;
            Enable3 = Enable3 && Formula3Checkable;
            Enable4 = Enable4 && Formula4Checkable;
            // Rebuilt from zero, so only the three enable bits reach _flags. For example, Enable2
            // and Enable3 on gives Enable2|Enable3.
            _flags = 0;
            _flags |= Enable2 ? (int)FlagEnable.Enable2 : 0;
            _flags |= Enable3 ? (int)FlagEnable.Enable3 : 0;
            _flags |= Enable4 ? (int)FlagEnable.Enable4 : 0;
            // Formula 1 has no visibility switch and stays shown; 2 to 4 collapse when disabled.
            Formula2Visibility = Enable2 ? Visibility.Visible : Visibility.Collapsed;
            Formula3Visibility = Enable3 ? Visibility.Visible : Visibility.Collapsed;
            Formula4Visibility = Enable4 ? Visibility.Visible : Visibility.Collapsed;

            // Pushes the flags into the model at once, not only on save, and then filters signals.
            // The output link page is refreshed only once it exists, which it does not during the
            // constructor's LoadFlags call.
            FxModel.StoreDynamicSettings(_flags);
            UpdateSignalList();
            if (LinkPageOutputs != null)
                LinkPageOutputs.Refresh();
        }

        /// <summary>
        /// Like Enable3 and Enable4, the setter returns on an unchanged value; otherwise it
        /// notifies and reruns UpdateFlags, which may change other Enable values in turn.
        /// </summary>
        public bool Enable2
        {
            get { return _enable2; }
            set
            {
                if (_enable2 == value) return;

                _enable2 = value;
                OnPropertyChanged("Enable2");
                UpdateFlags();
            }
        }
        public bool Enable3
        {
            get { return _enable3; }
            set
            {
                if (_enable3 == value) return;

                _enable3 = value;
                OnPropertyChanged("Enable3");
                UpdateFlags();
            }
        }
        public bool Enable4
        {
            get { return _enable4; }
            set
            {
                if (_enable4 == value) return;

                _enable4 = value;
                OnPropertyChanged("Enable4");
                UpdateFlags();
            }
        }


        public Visibility Formula2Visibility
        {
            get { return _formula2Visibility; }
            set
            {
                if (_formula2Visibility == value) return;

                _formula2Visibility = value;
                OnPropertyChanged("Formula2Visibility");
            }
        }
        public Visibility Formula3Visibility
        {
            get { return _formula3Visibility; }
            set
            {
                if (_formula3Visibility == value) return;

                _formula3Visibility = value;
                OnPropertyChanged("Formula3Visibility");
            }
        }
        public Visibility Formula4Visibility
        {
            get { return _formula4Visibility; }
            set
            {
                if (_formula4Visibility == value) return;

                _formula4Visibility = value;
                OnPropertyChanged("Formula4Visibility");
            }
        }


        /// <summary>
        /// Set only by UpdateFlags: true exactly when Enable2 is on.
        /// </summary>
        public bool Formula3Checkable
        {
            get { return _formula3Checkable; }
            set
            {
                if (_formula3Checkable == value) return;
                _formula3Checkable = value;
                OnPropertyChanged("Formula3Checkable");
            }
        }
        /// <summary>
        /// Set only by UpdateFlags: true only when Enable3 is on and formula 3 is checkable.
        /// </summary>
        public bool Formula4Checkable
        {
            get { return _formula4Checkable; }
            set
            {
                if (_formula4Checkable == value) return;
                _formula4Checkable = value;
                OnPropertyChanged("Formula4Checkable");
            }
        }

        /// <summary>
        /// The packed FlagEnable value built by UpdateFlags, stored into FxModel.Flags on save.
        /// </summary>
        private int _flags;
        private bool _enable2;
        private bool _enable3;
        private bool _enable4;
        private Visibility _formula2Visibility;
        private Visibility _formula3Visibility;
        private Visibility _formula4Visibility;
        private bool _formula3Checkable;
        private bool _formula4Checkable;
        #endregion

    }
}
