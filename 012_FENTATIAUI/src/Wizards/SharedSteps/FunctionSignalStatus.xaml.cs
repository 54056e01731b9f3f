/*
 * Collapsible wizard step that lists, in a tree, each output and input signal provided by the
 * add-function wizard's raw function, with the functions that consume each signal after it.
 * UpdateUI rebuilds a flat list of FunctionStateViewModel rows every time the page is shown. Each
 * row carries its own Index and, in IndexGrouping, the Index of its parent row. A button per
 * signal toggles the signal's visibility through the Installation singleton and swaps the button
 * image at once. Disposing clears the tree's bindings and disposes every row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    public partial class FunctionSignalStatus : WizardStepPage
    {
        #region ATTRIBUTS

        /// <summary>
        /// Rows of the tree in display order; replaced on each UpdateUI call and disposed in
        /// OnDispose.
        /// </summary>
        private ObservableCollection<FunctionStateViewModel> _gridSource;

        #endregion

        #region CONSTRUCTOR

        public FunctionSignalStatus()
        {
            InitializeComponent();

            UIStepName = UILabels.AvailableOutput.ToLocalizationKey();
            IsCollapsable = true;
            IsCollapsed = true;
        }

        #endregion

        #region Properties

        private BaseWizardPageViewModel PageViewModel { get { return IPageViewModel; } }

        private AddFnViewModel AddFunctionVM { get { return IWizardViewModel as AddFnViewModel; } }

        #endregion

        #region Methods

        protected override void OnBeforeShow()
        {
            UpdateUI();
        }

        /// <summary>
        /// Rows are built only when the wizard view model is an AddFnViewModel. Otherwise the new
        /// list stays empty and is never assigned, so treeList is left with no source.
        /// </summary>
        public void UpdateUI()
        {
            if (_gridSource != null)
            {
                this._gridSource.Clear();
                _gridSource = null;
                treeList.ItemsSource = null;
            }

            // Called on the installation before any consumer lookup below, so every
            // GetFunctionThatConsumeSignal call happens after it returns.
            Installation.GetInstance().UpdateSignalUsedInFx();

            _gridSource = new ObservableCollection<FunctionStateViewModel>();

            AddFnViewModel addFunctionVM = this.IWizardViewModel as AddFnViewModel;

            if (addFunctionVM != null)
            {
                #region Number Generator

                int nombreIndice = -1;
                int multiplicateur = new System.Random(DateTime.Now.Millisecond).Next();
                // Random.Next() is non-negative, so this is zero or negative: with Next() at 42 it
                // is -42. The header row takes it as its Index, and every signal row takes it as
                // IndexGrouping.
                int indiseRestant = nombreIndice * multiplicateur;

                #endregion

                #region Code

                _gridSource.Clear();
                // indice is the Index the next row will get and grows by one per added row, header
                // excluded; index holds the current signal row's Index, used as IndexGrouping for
                // its function rows.
                int indice = 0;
                int index = 0;

                #region Create Dummy element

                DummyElement dummyFunctionState = new DummyElement();
                dummyFunctionState.Name = UILabels.Functions.Localize();
                dummyFunctionState.Family = ElementFamilies.State;

                IList<IFunction> dummyFunctionInvolved = new List<IFunction>();

                #endregion

                // The bold header row is added only when at least one output signal exists. It is
                // a State-family DummyElement with no consumers, and its IndexGrouping is -1.
                if (addFunctionVM.RawFunction.ProvidedSignals[SignalDirections.Output].Count > 0)
                {
                    _gridSource.Add(new FunctionStateViewModel(dummyFunctionState, dummyFunctionInvolved, indiseRestant, -1, true));
                }

                foreach (ISignal item in addFunctionVM.RawFunction.ProvidedSignals[SignalDirections.Output])
                {
                    IList<IFunction> fxs = FunctionSignalUseHelper.GetFunctionThatConsumeSignal( item );

                    // Example: output A with shown consumers F1 and F2, then output B with none. A
                    // gets Index 0, F1 gets 1 and F2 gets 2, both grouped under 0, and B gets
                    // Index 3.
                    _gridSource.Add(new FunctionStateViewModel(item, fxs, indice, indiseRestant, false));
                    index = indice;
                    indice++;

                    foreach (IFunction fx in fxs)
                    {
                        // Only consumers whose visibility is Show get a row here; the input loop
                        // below adds every consumer.
                        if (fx.Visibility == Visibilities.Show)
                        {
                            _gridSource.Add(new FunctionStateViewModel(fx, fxs, indice, index, false));
                            indice++;
                        }
                    }

                    index++;
                }

                index++;

                foreach (ISignal item in addFunctionVM.RawFunction.ProvidedSignals[SignalDirections.Input])
                {
                    IList<IFunction> fxs = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(item);

                    // Input signals also group under indiseRestant and continue the Index
                    // sequence: continuing the example, input C gets Index 4 and its consumer gets
                    // Index 5, grouped under 4.
                    _gridSource.Add(new FunctionStateViewModel(item, fxs, indice, indiseRestant, false));

                    index = indice;
                    indice++;

                    foreach (IFunction fx in fxs)
                    {
                        _gridSource.Add(new FunctionStateViewModel(fx, fxs, indice, index, false));
                        indice++;
                    }
                }

                treeList.ItemsSource = _gridSource;

                #endregion
            }

            this.treeList.InvalidateVisual();
        }

        /// <summary>
        /// Detaches the rows without clearing or disposing them; the next show replaces them
        /// through UpdateUI.
        /// </summary>
        protected override void OnBeforeHide()
        {
            treeList.ItemsSource = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            
        }

        /// <summary>
        /// Toggles the visibility of the signal held in the clicked button's CommandParameter,
        /// through Installation's ShowSignal or HideSignal. It then sets the icon to match the new
        /// state. A click whose source is not a Button carrying an ISignal does nothing.
        /// </summary>
        private void btnVisibibility_Click(object sender, RoutedEventArgs e)
        {
            Button btnSource = e.Source as Button;

            if (btnSource != null)
            {
                ISignal signal = btnSource.CommandParameter as ISignal;

                if (signal != null)
                {
                    if (signal.Visibility == Visibilities.Hide)
                    {
                        Installation.GetInstance().ShowSignal(signal);

                        // The icon is set on e.OriginalSource, which can differ from e.Source; if
                        // that is not a Button with Image content, the visibility still changes
                        // but the icon stays as it was.
                        Button btn = e.OriginalSource as Button;

                        if (btn != null)
                        {
                            Image img = btn.Content as Image;

                            if (img != null)
                            {
                                ImageSourceConverter converter = new ImageSourceConverter();
                                img.SetValue(Image.SourceProperty, converter.ConvertFromString("pack://application:,,,/UWP.UI;component/Resources/enable.png"));
                            }
                        }
                    }
                    else
                    {
                        Installation.GetInstance().HideSignal(signal);

                        Button btn = e.OriginalSource as Button;

                        if (btn != null)
                        {
                            Image img = btn.Content as Image;

                            if (img != null)
                            {
                                ImageSourceConverter converter = new ImageSourceConverter();
                                img.SetValue(Image.SourceProperty, converter.ConvertFromString("pack://application:,,,/UWP.UI;component/Resources/disable.png"));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// treeList is detached and its bindings cleared before each row is disposed; afterwards
        /// the list is empty.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            treeList.ItemsSource = null;

            System.Windows.Data.BindingOperations.ClearAllBindings(this.treeList);

            if (_gridSource != null)
            {
                foreach (FunctionStateViewModel item in _gridSource)
                {
                    item.Dispose();
                }

                _gridSource.Clear();
            }
        }

        #endregion
    }

    /// <summary>
    /// View of one tree row wrapping an IElement: a signal, a function or the header DummyElement.
    /// Only FunctionStateVisibility can change after construction; it writes through to the element
    /// and raises PropertyChanged.
    /// </summary>
    public class FunctionStateViewModel : INotifyPropertyChanged, IDisposable
    {
        private IElement _iElement;

        private readonly int _indexForGrouing = 0;
        private readonly int _indice = 0;
        private readonly bool _isInBold = false;
        private readonly bool _isRadiobuttonEnable = false;

        /// <summary>
        /// functionsInvolved must not be null, since its Count is read. IsRadiobuttonEnable ends up
        /// false only for a signal with at least one consumer; functions, the header and signals
        /// without consumers get true.
        /// </summary>
        public FunctionStateViewModel(IElement functionState, IList<IFunction> functionsInvolved, int index, int indexForGrouing, bool IsInBold)
        {
            _isInBold = IsInBold;

            _iElement = functionState;
            _indice = index;
            _indexForGrouing = indexForGrouing;

            if (functionsInvolved.Count > 0)
            {
                if (functionState is ISignal)
                {
                    _isRadiobuttonEnable = false;
                }
                else
                {
                    _isRadiobuttonEnable = true;
                }
            }
            else
            {
                _isRadiobuttonEnable = true;
            }
        }

        #region Property

        public IElement IElementObject
        {
            get
            {
                return _iElement;
            }
        }

        public bool IsRadiobuttonEnable
        {
            get
            {
                return _isRadiobuttonEnable;
            }
        }

        public bool IsInBold
        {
            get
            {
                return _isInBold;
            }
        }

        public int IndexGrouping
        {
            get
            {
                return _indexForGrouing;
            }
        }

        public int Index
        {
            get
            {
                return _indice;
            }
        }

        public string FunctionStateName
        {
            get
            {
                if (_iElement != null)
                {
                    return this._iElement.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// True unless the element's visibility is Hide; false when there is no element, as after
        /// Dispose.
        /// </summary>
        public bool FunctionStateVisibility
        {
            get
            {
                if (_iElement != null)
                {
                    return !(_iElement.Visibility == Visibilities.Hide);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // Writing the current value, or writing with no element, changes nothing and
                // raises no event.
                if (FunctionStateVisibility != value)
                {
                    if (_iElement != null)
                    {
                        _iElement.Visibility = value == false ? Visibilities.Hide : Visibilities.Show;

                        OnPropertyChanged("FunctionStateVisibility");
                    }
                }
            }
        }

        #endregion

        #region INotifiyPropertyChanged Members

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region INotifiyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IDisposable

        /// <summary>
        /// After this the name reads empty, visibility reads false and no subscriber is notified.
        /// </summary>
        public void Dispose()
        {
            this.PropertyChanged = null;
            _iElement = null;
        }

        #endregion
    }
}
