/*
 * Edits a boolean parameter through interlinked dependency properties. Setting IsYes or IsNo to
 * true swaps the yes/no images and sets IsChecked. A change of IsChecked sets IsYes and IsNo to
 * match and writes the bound parameter's CurrentValue. Bind fills these from the parameter before
 * it subscribes to the parameter's PropertyChanged, so the values set during Bind are not sent.
 * After that, each CurrentValue change updates IsChecked. Unless the sender is a LiveSignalInfo
 * and provided editing is allowed, the new value is sent to the controller as "1" or "0" and
 * logged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Parameters;
using FENTATIA.Model;
using FENTATIA.Model.Interfaces;
using NLog;
using FENTATIA.Model.Installation;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands;
using FENTATIA.IO.RemoteCommands.Params;
using System.ComponentModel;
using FENTATIA.IO.LiveSignals;
using FENTATIA.UI.Extensions;


namespace FENTATIA.UI.Controls.ParameterEditors
{
    /// <summary>
    /// Interaction logic for SingleValuedBoolEditor.xaml
    /// </summary>
    public partial class SingleValuedBoolEditor : UserControl, IParameterEditor
    {
        #region Dependency Properties
        /// <summary>
        /// Its callback acts only when the value becomes true; setting it false runs no logic.
        /// </summary>
        public static readonly DependencyProperty IsYesProperty =
        DependencyProperty.Register("IsYes", typeof(Boolean), typeof(SingleValuedBoolEditor), new UIPropertyMetadata(OnIsYesCheckedChanged));

        public static readonly DependencyProperty IsNoProperty =
        DependencyProperty.Register("IsNo", typeof(Boolean), typeof(SingleValuedBoolEditor), new UIPropertyMetadata(OnIsNoCheckedChanged));

        public static readonly DependencyProperty ParameterUserNameProperty =
            DependencyProperty.Register("ParameterUserName", typeof(String), typeof(SingleValuedBoolEditor), new UIPropertyMetadata(OnParameterUserNameChanged));

        /// <summary>
        /// Both tooltip properties default to an empty string and carry no change callbacks.
        /// </summary>
        public static readonly DependencyProperty IsYesTooltipProperty =
            DependencyProperty.Register("IsYesTooltip", typeof(String), typeof(SingleValuedBoolEditor), new UIPropertyMetadata(String.Empty));

        public static readonly DependencyProperty IsNoTooltipProperty =
            DependencyProperty.Register("IsNoTooltip", typeof(String), typeof(SingleValuedBoolEditor), new UIPropertyMetadata(String.Empty));

        /// <summary>
        /// Its callback writes to the bound parameter, so it must not change before Bind has set
        /// _boundedParameter.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(Boolean), typeof(SingleValuedBoolEditor), new UIPropertyMetadata(OnIsCheckedChanged));


        public static readonly DependencyProperty ParameterGroupNameProperty =
        DependencyProperty.Register("ParameterGroupName", typeof(String), typeof(SingleValuedBoolEditor), new UIPropertyMetadata(String.Empty));

        /// <summary>
        /// The defaults show the grey yes image and the coloured no image until a value is bound.
        /// </summary>
        public static readonly DependencyProperty YesImageContentProperty =
            DependencyProperty.Register("YesImageContent", typeof(String), typeof(SingleValuedBoolEditor), new UIPropertyMetadata(SingleValuedBoolEditor.content_img_yes_bw));

        public static readonly DependencyProperty NoImageContentProperty =
            DependencyProperty.Register("NoImageContent", typeof(String), typeof(SingleValuedBoolEditor), new UIPropertyMetadata(SingleValuedBoolEditor.content_img_no_cl));


        #endregion
        /// <summary>
        /// As the callbacks use them, the _cl image marks the selected choice and the _bw image the
        /// other one.
        /// </summary>
        const string content_img_yes_cl = "pack://application:,,,/UWP.UI;component/Resources/p_enable.png";
        const string content_img_yes_bw = "pack://application:,,,/UWP.UI;component/Resources/p_enable_bw.png";

        const string content_img_no_cl = "pack://application:,,,/UWP.UI;component/Resources/p_disable.png";
        const string content_img_no_bw = "pack://application:,,,/UWP.UI;component/Resources/p_disable_bw.png";

        #region Control Properties
        public Boolean IsYes
        {
            get { return (Boolean)GetValue(IsYesProperty); }
            set { SetValue(IsYesProperty, value); }
        }

        private static void OnIsYesCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as SingleValuedBoolEditor;
            Boolean checkedNewValue = Convert.ToBoolean(e.NewValue);
            if (checkedNewValue)
            {
                // Yes becomes coloured and no grey.
                control.YesImageContent = content_img_yes_cl;
                control.NoImageContent = content_img_no_bw;
                // Chains into OnIsCheckedChanged, which also clears IsNo and writes the model.
                control.IsChecked = true;
            }
        }

        public Boolean IsNo
        {
            get { return (Boolean)GetValue(IsNoProperty); }
            set { SetValue(IsNoProperty, value); }
        }

        private static void OnIsNoCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as SingleValuedBoolEditor;
            Boolean checkedNewValue = Convert.ToBoolean(e.NewValue);
            if (checkedNewValue)
            {
                // The grey/coloured pairing here is the reverse of OnIsYesCheckedChanged.
                if (control != null)
                {
                    control.YesImageContent = content_img_yes_bw;
                    control.NoImageContent = content_img_no_cl;
                    // Setting IsChecked to false when it is already false raises no change, so the
                    // model is not written in that case.
                    control.IsChecked = false;
                }
            }
        }

        public String ParameterUserName
        {
            get { return (String)GetValue(ParameterUserNameProperty); }
            set { SetValue(ParameterUserNameProperty, value); }
        }

        private static void OnParameterUserNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public String IsYesTooltip
        {
            get { return (String)GetValue(IsYesTooltipProperty); }
            set { SetValue(IsYesTooltipProperty, value); }
        }

        public String IsNoTooltip
        {
            get { return (String)GetValue(IsNoTooltipProperty); }
            set { SetValue(IsNoTooltipProperty, value); }
        }

        public Boolean IsChecked
        {
            get { return (Boolean)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Keeps IsYes and IsNo opposite to each other and pushes the new value into the bound
        /// parameter.
        /// </summary>
        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as SingleValuedBoolEditor;
            Boolean checkedNewValue = Convert.ToBoolean(e.NewValue);
            if (e.OldValue != e.NewValue) 
            {
                if (checkedNewValue)
                {
                    // Setting IsYes to true calls OnIsYesCheckedChanged, which sets IsChecked to
                    // true again; that is no change, so the chain stops.
                    control.IsYes = true;
                    control.IsNo = false;
                }
                else
                {
                    control.IsYes = false;
                    control.IsNo = true;
                }
                // Once Bind has subscribed, this write is what reaches toBeBound_PropertyChanged
                // and the controller, if the model raises a change for it.
                control._boundedParameter.CurrentValue = checkedNewValue;
            }
           

        }

        public String ParameterGroupName
        {
            get { return (String)GetValue(ParameterGroupNameProperty); }
            set { SetValue(ParameterGroupNameProperty, value); }
        }

        public String YesImageContent
        {
            get { return (String)GetValue(YesImageContentProperty); }
            set { SetValue(YesImageContentProperty, value); }
        }

        public String NoImageContent
        {
            get { return (String)GetValue(NoImageContentProperty); }
            set { SetValue(NoImageContentProperty, value); }
        }


        #endregion



        /// <summary>
        /// Set by Bind through an as cast, so it expects an IParameterSingleValued&lt;Boolean&gt;.
        /// </summary>
        private IParameterSingleValued<Boolean> _boundedParameter;
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public SingleValuedBoolEditor()
        {
            InitializeComponent();

            // Only the starting state; later changes arrive through PManager_PropertyChanged after
            // Bind.
            IsEnabled = PManager.AllowUserToEditParameters;
        }

        private ParameterManager PManager { get { return ParameterManager.GetInstance(); } }

        #region IParameterEditor Members

        /// <summary>
        /// Order matters: _boundedParameter is assigned before IsYes or IsNo, because their
        /// callbacks can reach OnIsCheckedChanged, which writes to it.
        /// </summary>
        public void Bind(IParameter parameterToEdit)
        {
            var parameter = parameterToEdit as IParameterSingleValued<Boolean>;

            // The manager is a singleton, so Unbind must remove this handler.
            PManager.PropertyChanged += PManager_PropertyChanged;
            _boundedParameter = parameter;
            ParameterUserName = _boundedParameter.Name;
            // The parameter's system name fills ParameterGroupName.
            ParameterGroupName = _boundedParameter.ParameterSystemName;
            // Example: CurrentValue true sets IsYes, which colours the yes image and sets
            // IsChecked to true, and that writes true back into the model before the model
            // subscription below exists.
            if (_boundedParameter.CurrentValue)
            {
                IsYes = true;
            }
            else 
            {
                IsNo = true;
            }
           
            
            //update control by model
            _boundedParameter.PropertyChanged += toBeBound_PropertyChanged;
        }

        /// <summary>
        /// Removes exactly the two handlers Bind added; the bound parameter is kept.
        /// </summary>
        public void Unbind()
        {
            _boundedParameter.PropertyChanged -= toBeBound_PropertyChanged;
            PManager.PropertyChanged -= PManager_PropertyChanged;
        }

        /// <summary>
        /// The manager may raise this off the UI thread, so IsEnabled is set through the
        /// dispatcher.
        /// </summary>
        private void PManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AllowUserToEditParameters")
            {
                if (PManager.AllowUserToEditParameters)
                {
                    this.Dispatcher.InvokeIfRequired(() =>
                    {
                        IsEnabled = true;
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
                else
                {
                    this.Dispatcher.InvokeIfRequired(() =>
                    {
                        IsEnabled = false;
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
        }

        /// <summary>
        /// Handles model changes in two ways: the display is always refreshed, and values that do
        /// not come from a live signal are also sent to the controller.
        /// </summary>
        private void toBeBound_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A LiveSignalInfo sender means the value came from the controller, so it is shown but
            // not sent back.
            var liveSignalInfoCaller = sender is LiveSignalInfo;
            if (e.PropertyName == "CurrentValue")
            {
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    // Setting IsChecked runs OnIsCheckedChanged; when the value changed, it writes
                    // the same value back into the model.
                    IsChecked = _boundedParameter.CurrentValue;
                }, System.Windows.Threading.DispatcherPriority.Normal);

                if (!liveSignalInfoCaller)
                {
                    // While editing is disallowed the display still follows the model, but nothing
                    // is sent.
                    if (!PManager.AllowUserToEditParameters) { return; };
                    var cmdToSend = new Param_SetValue();
                    cmdToSend.ParamId = _boundedParameter.UId;
                    // The controller receives booleans as "1" for true and "0" for false.
                    var data = "0";
                    if (this._boundedParameter.CurrentValue)
                    {
                        data = "1";
                    }
                    cmdToSend.ParamData = data;
                    Installation.GetInstance().CommunicationManager.SendCommand(
                        CommunicationManagerFactory.GetCommand_ParameterSetValue(
                            cmdToSend));

                    // The logged value uses bool.ToString, so it reads True or False, not 1 or 0.
                    LogController.AddLogTrace(_logger,
                        String.Format("User has changed parameter with id: {0} and name: {1}. Its new value {2} sent to the controller", _boundedParameter.UId, _boundedParameter.Name, _boundedParameter.CurrentValue.ToString()),
                            new string[] { "UI", "Control", "Parameter", "Developer" });

                }
            }
        }

        #endregion
    }
}
