// ReSharper disable once CheckNamespace

using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Flag;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Step;

namespace FENTATIA.UI.MainPanel.PanelIcon.MxDali2Gw
{
    public partial class PanelIconUc : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the matching XAML; no status data is
        /// set here.
        /// </summary>
        public PanelIconUc()
        {
            this.InitializeComponent();
        }
    }

    /// <summary>
    /// Supplies the step and flag objects for the MxDali2Gw icon, filling the flags from the
    /// module's status on each reload.
    /// </summary>
    public class PanelIconViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// This is null when the element passed in is not a module; OnReload then does nothing.
        /// </summary>
        private readonly Model.Core.Modules.IModule _iMod;
        public PanelIconViewModel(Model.Core.IElement iEle) : base(iEle)
        {
            _iMod = iEle as Model.Core.Modules.IModule;

            Step0 = new Step();
            Step1 = new Step();
            Step2 = new Step();
            Step3 = new Step();
            
            //Flag select
            System.Collections.Generic.IDictionary<int, string> d = null;
            if (_iMod != null)
            {
                // Type info is looked up by the module's object type plus one, so an ObjectType of
                // 5 queries entry 6. d stays null if the element is not a module, no info is
                // found, or the info lists no modes.
                var objInfo = ObjManager.GetObjectTypeInfo((int)_iMod.ObjectType + 1);
                if (objInfo != null)
                {
                    //ObjTypeInfo
                    var sigFirst = objInfo.ObjecModes.FirstOrDefault();
                    if (sigFirst != null)
                    {
                        // Only the first mode's bit labels are used, and all ten flags share them.
                        d = sigFirst.sigProp.BitLabels;
                    }
                }
            }
            
            // Each flag gets the same label table and its own position from 0 to 9; d may still be
            // null here.
            Flag0 = new Flag(d, 0);
            Flag1 = new Flag(d, 1);
            Flag2 = new Flag(d, 2);
            Flag3 = new Flag(d, 3);
            Flag4 = new Flag(d, 4);
            Flag5 = new Flag(d, 5);
            Flag6 = new Flag(d, 6);
            Flag7 = new Flag(d, 7);
            Flag8 = new Flag(d, 8);
            Flag9 = new Flag(d, 9);
        }

        protected override void OnReload()
        {
            // If the status is missing or not a StatusDali2Gw, the method returns and the flags
            // keep their previous values.
            if(_iMod?.GetStatusProperty() is not ObjectModel.OptionModels.Modules.Status.Dali2.Gw.StatusDali2Gw sta) return;

            // Every flag receives the whole flags value, not a bit already extracted from it.
            Flag0.Update(sta.Flags.CurrentValue);
            Flag1.Update(sta.Flags.CurrentValue);
            Flag2.Update(sta.Flags.CurrentValue);
            Flag3.Update(sta.Flags.CurrentValue);
            Flag4.Update(sta.Flags.CurrentValue);
            Flag5.Update(sta.Flags.CurrentValue);
            Flag6.Update(sta.Flags.CurrentValue);
            Flag7.Update(sta.Flags.CurrentValue);
            Flag8.Update(sta.Flags.CurrentValue);
            Flag9.Update(sta.Flags.CurrentValue);
        }

        #region Components

        public Step Step0 { get; }
        public Step Step1 { get; }
        public Step Step2 { get; }
        public Step Step3 { get; }
        
        /// <summary>
        /// These are get-only and set once in the constructor, so reloads update the same instances
        /// instead of replacing them.
        /// </summary>
        public Flag Flag0 { get; }
        public Flag Flag1 { get; }
        public Flag Flag2 { get; }
        public Flag Flag3 { get; }
        public Flag Flag4 { get; }
        public Flag Flag5 { get; }
        public Flag Flag6 { get; }
        public Flag Flag7 { get; }
        public Flag Flag8 { get; }
        public Flag Flag9 { get; }

        #endregion

        #region Override

        protected override void OnInit()
        {
            
        }

        #endregion
    }
}
