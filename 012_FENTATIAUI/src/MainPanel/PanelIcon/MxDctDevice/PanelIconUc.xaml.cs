// ReSharper disable once CheckNamespace

using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Flag;
using FENTATIA.UI.MainPanel.PanelIcon.Component.StepDct;

namespace FENTATIA.UI.MainPanel.PanelIcon.MxDctDevice
{
    public partial class PanelIconUc : UserControl
    {
        /// <summary>
        /// InitializeComponent creates the controls declared in the matching XAML and nothing else.
        /// </summary>
        public PanelIconUc()
        {
            this.InitializeComponent();
        }
    }

    /// <summary>
    /// Drives two StepDct indicators and three flags for the MxDctDevice icon from the module
    /// status on every reload.
    /// </summary>
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// A non-module element leaves this null, so OnReload exits without touching the
        /// components.
        /// </summary>
        private readonly Model.Core.Modules.IModule _iMod;
        public PanelIconUcViewModel(Model.Core.IElement iEle) : base(iEle)
        {
            _iMod = iEle as Model.Core.Modules.IModule;

            Step0 = new StepDct();
            Step1 = new StepDct();
            
            //Flag select
            System.Collections.Generic.IDictionary<int, string> d = null;
            if (_iMod != null)
            {
                // The lookup key is the object type plus one. Any missing link, whether no module,
                // no info or an empty mode list, leaves d null for all three flags.
                var objInfo = ObjManager.GetObjectTypeInfo((int)_iMod.ObjectType + 1);
                if (objInfo != null)
                {
                    //ObjTypeInfo
                    var sigFirst = objInfo.ObjecModes.FirstOrDefault();
                    if (sigFirst != null)
                    {
                        d = sigFirst.sigProp.BitLabels;
                    }
                }
            }
            
            // All three flags share the label table and differ only by position 0, 1 or 2.
            Flag0 = new Flag(d, 0);
            Flag1 = new Flag(d, 1);
            Flag2 = new Flag(d, 2);
        }

        protected override void OnReload()
        {
            // A status of any type other than StatusDctDevice ends the reload early, so prior
            // values remain shown.
            if(_iMod?.GetStatusProperty() is not ObjectModel.OptionModels.Modules.Status.Dct.Device.StatusDctDevice sta) return;

            Step0.State = sta.P0.CurrentValue;
            // The tooltip reads Step0.State, so State must be assigned first. The leading 0 is the
            // step index, and Step1 passes 1.
            Step0.Tooltip = StatusProgrammingHelper.GetTooltipDctDevice(0, Step0.State);

            Step1.State = sta.P1.CurrentValue;
            Step1.Tooltip = StatusProgrammingHelper.GetTooltipDctDevice(1, Step1.State);
            
            // The same whole flags value goes to each flag.
            Flag0.Update(sta.Flags.CurrentValue);
            Flag1.Update(sta.Flags.CurrentValue);
            Flag2.Update(sta.Flags.CurrentValue);
        }

        #region Components

        /// <summary>
        /// These are get-only; reloads change their state and never swap the instances.
        /// </summary>
        public StepDct Step0 { get; }
        public StepDct Step1 { get; }

        public Flag Flag0 { get; }
        public Flag Flag1 { get; }
        public Flag Flag2 { get; }

        #endregion
    }
}
