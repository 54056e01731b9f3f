/*
 * Shows and edits the options of one signal grid row inside a WPF user control. Setting
 * SignalViewModel runs signalViewModelChangedCallback, which either calls Reset or one of the Bind
 * overloads. Those overloads build a work-mode selector and one editor per enabled option in
 * pnlContainer, or place a single full-space editor in docPanel. Each editor is tracked in
 * _optionEditors or _optionEditorsView, so ReleaseOptionsEditors can detach, unbind and
 * unsubscribe it before the next set is built. A work-mode change rebuilds the option editors, and
 * OnApplyAllClicked copies the shown signal's options to sibling signals.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using FENTATIA.Events;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Interfaces;
using FENTATIA.UI.Options;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    ///     Logique d'interaction pour FENTATIAOptionContainer.xaml
    /// </summary>
    public partial class FENTATIAOptionContainer : UserControl
    {
        /// <summary>
        /// Registered with a default of false; the IsReadOnly wrapper reads and writes it through
        /// GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly",
            typeof(bool),
            typeof(FENTATIAOptionContainer), new UIPropertyMetadata(false));

        /// <summary>
        /// Every assignment of a new value runs signalViewModelChangedCallback, which rebuilds the
        /// panel for that row.
        /// </summary>
        public static readonly DependencyProperty SignalViewModelProperty = DependencyProperty.Register("SignalViewModel",
            typeof(UWPSignalGridRowBaseViewModel), typeof(FENTATIAOptionContainer),
            new UIPropertyMetadata(signalViewModelChangedCallback));

        /// <summary>
        /// Editors created from Option models; ReleaseOptionsEditors removes them from the panels
        /// and clears the list as a whole.
        /// </summary>
        private readonly List<IEditor> _optionEditors = new List<IEditor>();
        /// <summary>
        /// Editable views created from OptionBase models; on release their view models get
        /// RestoreEditableValues and then UnBind.
        /// </summary>
        private readonly List<IEditableView> _optionEditorsView = new List<IEditableView>();
        /// <summary>
        /// Set by SetupUIForConsumedSignal and cleared by Reset.
        /// </summary>
        private UWPSignalGridRowSignalConsumedViewModel _consumedSignalViewModel;

        /// <summary>
        /// Signal currently displayed; ApplyAllSignals and the work-mode handler return without
        /// action while it is null.
        /// </summary>
        private ISignal _signal;
        /// <summary>
        /// Work-mode selector, created anew on each signal bind and set to null when released with
        /// includeWorkModeEditor.
        /// </summary>
        private ExclusiveSelection _workModesEditor;
        
        /// <summary>
        /// Last editor given to SetupUiForOption, or null when that editor is not a UIElement.
        /// </summary>
        private UIElement _currentControl;

        public FENTATIAOptionContainer()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it writes to btnApplyAll, which the XAML
            // creates.
            LocalizeComponent();
        }

        /// <summary>
        /// Fetched through GetInstance on each access rather than kept in a field.
        /// </summary>
        private static Model.Installation.Installation Installation => Model.Installation.Installation.GetInstance();

        /*
		 *      Properties 
		 */
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /*
         * Methods
         */

        private IEditor SetupUiForOption(Option option)
        {            
            var opt = OptionEditorHelper.GetEditor(option);

            _currentControl = opt as UIElement;
            
            var uc = _currentControl as UserControl;
            // An editor that is not a UserControl cannot be placed in a panel: it is not tracked,
            // nothing is shown and the caller gets null.
            if (uc == null)
            {
                return null;
            }

            // Tracked before layout, so a later release finds it in whichever panel it lands in.
            _optionEditors.Add(opt);

            // Layout and Ui adjustments
            if (opt.UiRequirements == EditorUiRequirements.OptionFillsAllAvailableSpace)
            {
                // Full-space editors go into docPanel with the scroll viewer and stacked panel
                // collapsed, so the editor stretches over the whole area instead of scrolling.
                scrViewer.Visibility = Visibility.Collapsed;
                pnlContainer.Visibility = Visibility.Collapsed;

                btnApplyAll.Visibility = Visibility.Collapsed;
                docPanel.Visibility = Visibility.Visible;
                docPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                docPanel.VerticalAlignment = VerticalAlignment.Stretch;

                docPanel.Children.Add(uc);           

                uc.HorizontalAlignment = HorizontalAlignment.Stretch;
                uc.VerticalAlignment = VerticalAlignment.Stretch;
            }
            else
            {
                // Any other editor is stacked in pnlContainer inside the scroll viewer, and
                // docPanel is collapsed.
                scrViewer.Visibility = Visibility.Visible;
                pnlContainer.Visibility = Visibility.Visible;

                btnApplyAll.Visibility = Visibility.Collapsed;
                docPanel.Visibility = Visibility.Collapsed;

                pnlContainer.Children.Add(uc);

                uc.HorizontalAlignment = HorizontalAlignment.Stretch;
                uc.VerticalAlignment = VerticalAlignment.Stretch;
            }

            return opt;
        }

        /// <summary>
        /// Restores the default stacked layout with no editors, no signal and no selector; the
        /// callback uses it when SignalViewModel becomes null.
        /// </summary>
        public void Reset()
        {
            scrViewer.Visibility = Visibility.Visible;
            pnlContainer.Visibility = Visibility.Visible;

            btnApplyAll.Visibility = Visibility.Collapsed;
            docPanel.Visibility = Visibility.Collapsed;

            // Releases all tracked editors, the work-mode selector included, and removes their
            // StateChanged handlers before the fields are cleared.
            ReleaseOptionsEditors(true, true);

            _consumedSignalViewModel = null;
            _contentLoaded = true;
            _signal = null;
            _workModesEditor = null;

            // Empties both panels of whatever is still in them.
            docPanel.Children.Clear();
            pnlContainer.Children.Clear();
        }

        /// <summary>
        /// No SelectionIndexChanged handler is attached here, so the option list is built once from
        /// the configured options and not per work mode.
        /// </summary>
        private void SetupUIForConsumedSignal(UWPSignalGridRowSignalConsumedViewModel consumedSignalViewModel)
        {
            btnApplyAll.Visibility = Visibility.Collapsed;
            scrViewer.Visibility = Visibility.Visible;
            pnlContainer.Visibility = Visibility.Visible;
            docPanel.Visibility = Visibility.Collapsed;

            _consumedSignalViewModel = consumedSignalViewModel;
            _signal = _consumedSignalViewModel.IModel.GetConsumedSignal();

            // Stays false here, so options of the Echantillonnage family are left out by
            // SetupUiForConsumeSignalOptions.
            var showLongConsumedOption = false;

            _workModesEditor = new ExclusiveSelection();
            _workModesEditor.OptionsBackgroundBrush = Brushes.LightGray;
            _workModesEditor.BindOption(_signal.AvailableModes);

            // Clearing before adding makes the selector the first child, so option editors stack
            // below it.
            pnlContainer.Children.Clear();

            pnlContainer.Children.Add(_workModesEditor);
            _workModesEditor.HorizontalAlignment = HorizontalAlignment.Stretch;

            _workModesEditor.ShowOnlySelected();

            SetupUiForConsumeSignalOptions(_consumedSignalViewModel.IModel.ConfiguredOptions, showLongConsumedOption);
        }


        /// <summary>
        /// Releases the previous option editors but keeps the selector; each new editor gets a
        /// StateChanged subscription that the next release removes.
        /// </summary>
        private void SetupUiForConsumeSignalOptions(IList<Option> iList, bool showLongConsumedOption)
        {
            ReleaseOptionsEditors(false, true);

            // An option gets an editor only when enabled and, unless showLongConsumedOption is
            // true, not of the Echantillonnage family.
            foreach (var childOption in iList)
                if (childOption.IsEnabled)
                    if (childOption.OptionFamily != OptionFamilies.Echantillonnage || showLongConsumedOption)
                    {
                        var optionEditor = OptionEditorHelper.GetEditor(childOption);
                        optionEditor.StateChanged += OnOptionEditorStateChanged;
                        _optionEditors.Add(optionEditor);
                        pnlContainer.Children.Add(optionEditor as UserControl);
                    }
        }

        /// <summary>
        /// For a state signal only the apply-all button is hidden: the selector is created but
        /// neither bound nor added, though _signal is still set.
        /// </summary>
        private void SetupUIForSignal(ISignal signal)
        {
            var isState = signal is ISignalState;
            _signal = signal;
            _workModesEditor = new ExclusiveSelection();

            if (!isState)
            {
                btnApplyAll.Visibility = Visibility.Visible;
                _workModesEditor.OptionsBackgroundBrush = Brushes.LightGray;
                _workModesEditor.BindOption(_signal.AvailableModes);

                pnlContainer.Children.Clear();

                pnlContainer.Children.Add(_workModesEditor);
                _workModesEditor.HorizontalAlignment = HorizontalAlignment.Stretch;

                // Each mode change rebuilds the editors from OptionsForCurrentWorkMode via
                // workModesUi_SelectionIndexChanged.
                _workModesEditor.SelectionIndexChanged += workModesUi_SelectionIndexChanged;

                SetupUIForSignalOptionsByWorkMode(_signal.OptionsForCurrentWorkMode);

                // Hidden rather than Collapsed, so a disabled signal keeps its layout space.
                grdOptContainerMain.Visibility = signal.IsEnabled ? Visibility.Visible : Visibility.Hidden;

                // The mode choice is locked once the signal has been used, that is when UsedTimes
                // is above 0.
                _workModesEditor.grdSelections.IsEnabled = signal.UsedTimes <= 0;

                // The usage warning shows only for a used signal with more than one available
                // option: UsedTimes 2 with 3 options shows it, UsedTimes 2 with 1 option hides it.
                if (signal.AvailableOptions.Count > 1)
                    _workModesEditor.lblWarningUsed.Visibility =
                        signal.UsedTimes <= 0 ? Visibility.Collapsed : Visibility.Visible;
                else
                    _workModesEditor.lblWarningUsed.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnApplyAll.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// includeWorkModeEditor is false, so the selector stays at the top while only the option
        /// editors are replaced.
        /// </summary>
        private void SetupUIForSignalOptionsByWorkMode(IList<Option> iList)
        {
            ReleaseOptionsEditors(false, true);            
            
            foreach (var childOption in iList)
                if (childOption.IsEnabled)
                {                    
                    var optionEditor = OptionEditorHelper.GetEditor(childOption);                    
                    optionEditor.StateChanged += OnOptionEditorStateChanged;
                    _optionEditors.Add(optionEditor);
                    pnlContainer.Children.Add(optionEditor as UserControl);
                }
        }

        /// <summary>
        /// Subscribed on every editor made by the signal setup methods and removed in
        /// ReleaseOptionsEditors; its body takes no action.
        /// </summary>
        private void OnOptionEditorStateChanged(object sender, StateChangedEventArgs e)
        {
        }


        /// <summary>
        /// Rebuilds the editors for the signal's OptionsForCurrentWorkMode; does nothing when no
        /// signal is bound.
        /// </summary>
        private void workModesUi_SelectionIndexChanged(object sender, RoutedEventArgs e)
        {            
            if (_signal != null)            
                SetupUIForSignalOptionsByWorkMode(_signal.OptionsForCurrentWorkMode);
        }



        /// <summary>
        /// Copies the shown signal's options onto the other signals of its provider in the same
        /// direction and work mode. Example: with current row A in mode M, B in M unused, and C in
        /// another mode, only B gets SetOptionAs. When M is LoadSupport, rows with UsedTimes above
        /// 0 are skipped as well.
        /// </summary>
        private void ApplyAllSignals()
        {
            if (_signal == null)            
                return;
            
            foreach (var row in _signal.Provider.ProvidedSignals[_signal.Direction])
            {
                // Reference comparison, so the source signal is never copied onto itself.
                if (row == _signal)
                {
                    continue;
                }

                if (row.CurrentWorkMode != _signal.CurrentWorkMode)
                {
                    continue;
                }

                if (row.CurrentWorkMode == SignalModalities.LoadSupport)
                {
                    if (row.UsedTimes > 0)
                    {
                        continue;
                    }
                }


                row.SetOptionAs(_signal);
            }
        }

        /// <summary>
        /// Sets the apply-all button's text from the localized UILabels.ApplyToColumn entry.
        /// </summary>
        private void LocalizeComponent()
        {
            btnApplyAll.Content = UILabels.ApplyToColumn.Localize();
        }

        /// <summary>
        /// Releases the option editors and their handlers but leaves the work-mode selector in
        /// place.
        /// </summary>
        internal void Unbind()
        {
            ReleaseOptionsEditors(false, true);
        }

        /// <summary>
        /// Each element is first removed from the visual tree and only then unbound, so no panel
        /// keeps a child whose bindings are gone.
        /// </summary>
        private void ReleaseOptionsEditors(bool includeWorkModeEditor = false, bool releaseStateChanged = false)
        {
            // First clear existing children content before releasing the editor's view models
            foreach (var editor in _optionEditors)
            {
                var uiElement = editor as UIElement;

                // pnlContainer is checked first and docPanel only when the element is not there,
                // the two places SetupUiForOption uses.
                if (uiElement != null)
                    if (pnlContainer.Children.Contains(uiElement))
                        pnlContainer.Children.Remove(uiElement);
                    else if (docPanel.Children.Contains(uiElement))
                        docPanel.Children.Remove(uiElement);

                // Unbind is called even for editors that are not UIElements.
                editor.Unbind();
                // The handler is removed only when releaseStateChanged is true, which every caller
                // in this class passes.
                if (releaseStateChanged)
                    editor.StateChanged -= OnOptionEditorStateChanged;
            }

            _optionEditors.Clear();

            // View model stuff
            foreach (var editor in _optionEditorsView)
            {
                var uiElement = editor as UIElement;

                if (uiElement != null)
                    if (pnlContainer.Children.Contains(uiElement))
                        pnlContainer.Children.Remove(uiElement);
                    else if (docPanel.Children.Contains(uiElement))
                        docPanel.Children.Remove(uiElement);

                // Each view model gets RestoreEditableValues before UnBind.
                editor.ViewModel.RestoreEditableValues();
                editor.ViewModel.UnBind();
            }

            _optionEditorsView.Clear();

            // The selector is released only on request; Reset is the caller in this class that
            // passes true.
            if (includeWorkModeEditor && _workModesEditor != null)
            {
                if (pnlContainer.Children.Contains(_workModesEditor))
                    pnlContainer.Children.Remove(_workModesEditor);
                _workModesEditor.Unbind();
                _workModesEditor = null;
            }
        }

        private void OnApplyAllClicked(object sender, RoutedEventArgs e)
        {
            ApplyAllSignals();
        }

        public UWPSignalGridRowBaseViewModel SignalViewModel
        {
            get => (UWPSignalGridRowBaseViewModel)GetValue(SignalViewModelProperty);
            set => SetValue(SignalViewModelProperty, value);
        }

        /// <summary>
        /// A null new value resets the control, while a value matching neither row view-model type
        /// leaves the control unchanged. The consumed type is tested first.
        /// </summary>
        private static void signalViewModelChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = e.NewValue as UWPSignalGridRowBaseViewModel;
            var container = d as FENTATIAOptionContainer;

            if (viewModel == null)
                container.Reset();
            else if (viewModel is UWPSignalGridRowSignalConsumedViewModel) container.Bind(viewModel as UWPSignalGridRowSignalConsumedViewModel);
            else if (viewModel is UWPSignalGridRowSignalViewModel) container.Bind(viewModel as UWPSignalGridRowSignalViewModel);
        }

        public void Bind(UWPSignalGridRowSignalConsumedViewModel consumedSignalViewModel)
        {
            SetupUIForConsumedSignal(consumedSignalViewModel);
        }

        /// <summary>
        /// Binds the row's underlying signal through SetupUIForSignal.
        /// </summary>
        public void Bind(UWPSignalGridRowSignalViewModel signalViewModel)
        {
            SetupUIForSignal(signalViewModel.IModel);
        }

        /// <summary>
        /// Returns the created editor, or null when it is not a UserControl.
        /// </summary>
        public IEditor Bind(Option option)
        {
            return SetupUiForOption(option);
        }

        public void Bind(ISignal signal)
        {
            SetupUIForSignal(signal);
        }

        internal IEditableView Bind(ObjectModel.OptionModels.OptionBase prop)
        {
            return SetupUiForOptionBase(prop);
        }

        /// <summary>
        /// Unlike SetupUiForOption, the editor is always stacked in pnlContainer, whatever layout
        /// it requests.
        /// </summary>
        private IEditableView SetupUiForOptionBase(ObjectModel.OptionModels.OptionBase optionBase)
        {
            var opt = OptionEditorHelper.GetEditorView(optionBase);

            var uc = opt as UserControl;
            _optionEditorsView.Add(opt);

            scrViewer.Visibility = Visibility.Visible;
            pnlContainer.Visibility = Visibility.Visible;

            btnApplyAll.Visibility = Visibility.Collapsed;
            docPanel.Visibility = Visibility.Collapsed;

            pnlContainer.Children.Add(uc);

            uc.HorizontalAlignment = HorizontalAlignment.Stretch;
            uc.VerticalAlignment = VerticalAlignment.Stretch;


            return opt;
        }
    }
}
