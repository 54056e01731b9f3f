/*
 * Backs the status icon of a DALI-2 device module with ten Flag components and four Step
 * components. The constructor casts the element to IModule. It then looks up a bit-label
 * dictionary from the module's object type info and passes that same dictionary, with an index
 * from 0 to 9, to each Flag. Each reload fetches the module's status. If the status is a
 * StatusDali2Device, its whole flag value is handed to every Flag. The Step components are created
 * in the constructor and are not changed by reload.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Flag;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Step;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Dali2.Device;

namespace FENTATIA.UI.MainPanel.PanelIcon.MxDali2Device
{
    public class PanelIconViewModel : PanelIconBaseViewModel
    {
        private readonly IModule _iMod;

        public PanelIconViewModel(IElement iEle) : base(iEle)
        {
            // _iMod is null when the element is not a module; the label lookup is then skipped and
            // every reload returns at once.
            _iMod = iEle as IModule;

            Step0 = new Step();
            Step1 = new Step();
            Step2 = new Step();
            Step3 = new Step();

            IDictionary<int, string> sigProp = null;
            if (_iMod != null)
            {
                // The lookup key is the object type's numeric value plus one, so an ObjectType of
                // 4 queries type info 5.
                var typeInfo = ObjManager.GetObjectTypeInfo((int)_iMod.ObjectType + 1);
                if (typeInfo != null)
                {
                    // Only the first object mode supplies labels; with no type info or no mode,
                    // sigProp stays null and the Flags are built with null labels.
                    var signalInfo = typeInfo.ObjecModes.FirstOrDefault();
                    if (signalInfo != null)
                    {
                        sigProp = signalInfo.sigProp.BitLabels;
                    }
                }
            }

            // All ten Flags share one label dictionary and differ only by the index passed as the
            // second argument.
            Flag0 = new Flag(sigProp, 0);
            Flag1 = new Flag(sigProp, 1);
            Flag2 = new Flag(sigProp, 2);
            Flag3 = new Flag(sigProp, 3);
            Flag4 = new Flag(sigProp, 4);
            Flag5 = new Flag(sigProp, 5);
            Flag6 = new Flag(sigProp, 6);
            Flag7 = new Flag(sigProp, 7);
            Flag8 = new Flag(sigProp, 8);
            Flag9 = new Flag(sigProp, 9);
        }

        protected override void OnReload()
        {
            // Reload stops when there is no module or when its status property is not a
            // StatusDali2Device.
            if ((_iMod?.GetStatusProperty() as StatusDali2Device) is not { } status)
                return;

            // Each Flag receives the complete flag value rather than a single extracted bit.
            Flag0.Update(status.Flags.CurrentValue);
            Flag1.Update(status.Flags.CurrentValue);
            Flag2.Update(status.Flags.CurrentValue);
            Flag3.Update(status.Flags.CurrentValue);
            Flag4.Update(status.Flags.CurrentValue);
            Flag5.Update(status.Flags.CurrentValue);
            Flag6.Update(status.Flags.CurrentValue);
            Flag7.Update(status.Flags.CurrentValue);
            Flag8.Update(status.Flags.CurrentValue);
            Flag9.Update(status.Flags.CurrentValue);

        }

        public Step Step0 { get; }
        public Step Step1 { get; }
        public Step Step2 { get; }
        public Step Step3 { get; }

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
        /// <summary>
        /// OnInit is overridden with an empty body, so initialization adds no work beyond the
        /// constructor.
        /// </summary>
        protected override void OnInit() { }
    }
}
