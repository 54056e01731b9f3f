/*
 * Exposes a signal's live status as fifteen FlagSig objects for a panel icon to bind to. The
 * constructor builds each flag once, from the shared status labels and the signal's property. It
 * passes an extra argument to some flags according to the signal class and a type bit. OnReload,
 * an override of the base view model's hook, then pushes the signal's current LiveState into every
 * flag.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.MainPanel.PanelIcon.Component.FlagSig;


namespace FENTATIA.UI.MainPanel.PanelIcon.Signal
{
    public class PanelIconViewModel : PanelIconBaseViewModel
    {
        public PanelIconViewModel(IElement iEle) : base(iEle)
        {
            _iSig = iEle as ISignal;
            // For an element that is not a signal, or has no signal property, the constructor
            // returns early and every flag property stays null; OnReload checks for both cases
            // before touching them.
            if (_iSig == null) { return; }

            var sp = _iSig.GetSignalProperty();
            if (sp == null) { return; }

            // SigClass holds the class as a raw value; the cast does not check it, and a value
            // matching no listed member simply compares unequal in the next line.
            var sigClass = (SignalProperty.SignalClassEnum)sp.SigClass.Value;
            var canHaveTest = sigClass == SignalProperty.SignalClassEnum.House || sigClass == SignalProperty.SignalClassEnum.Alarm || sigClass == SignalProperty.SignalClassEnum.Trouble;
            // Only bit 0x10 of TypeFlag decides isHybrid: for example TypeFlag 0x12 gives 0x12 &
            // 0x10 = 0x10, so isHybrid is true, while 0x0F gives 0 and false.
            var isHybrid = ((int)sp.TypeFlag.Value & 0x10) > 0;
            
            var sl = SignalPropertyHelper.GetStatusLabel();

            // Every flag gets the same label set and its own index 0 to 14, matching its property
            // number; the third argument is 2 for flag 0, 1 for flags 11 and 14, and 3 for the
            // rest.
            Flag0 = new FlagSig(sl, 0, 2);
            Flag1 = new FlagSig(sl, 1, 3);
            Flag2 = new FlagSig(sl, 2, 3);
            Flag3 = new FlagSig(sl, 3, 3);
            Flag4 = new FlagSig(sl, 4, 3);
            Flag5 = new FlagSig(sl, 5, 3);
            Flag6 = new FlagSig(sl, 6, 3);
            Flag7 = new FlagSig(sl, 7, 3);
            Flag8 = new FlagSig(sl, 8, 3);
            Flag9 = new FlagSig(sl, 9, 3);
            Flag10 = new FlagSig(sl, 10, 3);
            Flag11 = new FlagSig(sl, 11, 1);
            // Flags 12 and 13 get true as the fourth argument unless the class is House, Alarm or
            // Trouble; flag 14 gets true unless the 0x10 bit is set. The other flags pass no
            // fourth argument.
            Flag12 = new FlagSig(sl, 12, 3, !canHaveTest);
            Flag13 = new FlagSig(sl, 13, 3, !canHaveTest);
            Flag14 = new FlagSig(sl, 14, 1, !isHybrid);
        }

        protected override void OnReload()
        {
            // All flags are assigned together at the end of the constructor, so a null Flag0 means
            // it returned early and none of the flags exist.
            if (_iSig == null || Flag0 == null) { return; }

            Flag0.Update(_iSig.LiveState);
            Flag1.Update(_iSig.LiveState);
            Flag2.Update(_iSig.LiveState);
            Flag3.Update(_iSig.LiveState);
            Flag4.Update(_iSig.LiveState);
            Flag5.Update(_iSig.LiveState);
            Flag6.Update(_iSig.LiveState);
            Flag7.Update(_iSig.LiveState);
            Flag8.Update(_iSig.LiveState);
            Flag9.Update(_iSig.LiveState);
            Flag10.Update(_iSig.LiveState);
            Flag11.Update(_iSig.LiveState);
            Flag12.Update(_iSig.LiveState);
            Flag13.Update(_iSig.LiveState);
            Flag14.Update(_iSig.LiveState);
        }

        private readonly ISignal _iSig;

        public FlagSig Flag0 { get; }
        public FlagSig Flag1 { get; }
        public FlagSig Flag2 { get; }
        public FlagSig Flag3 { get; }
        public FlagSig Flag4 { get; }
        public FlagSig Flag5 { get; }
        public FlagSig Flag6 { get; }
        public FlagSig Flag7 { get; }
        public FlagSig Flag8 { get; }
        public FlagSig Flag9 { get; }
        public FlagSig Flag10 { get; }
        public FlagSig Flag11 { get; }
        public FlagSig Flag12 { get; }
        public FlagSig Flag13 { get; }
        public FlagSig Flag14 { get; }
    }
}
