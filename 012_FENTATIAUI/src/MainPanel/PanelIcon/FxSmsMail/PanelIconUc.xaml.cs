/*
 * Drives a two-state panel icon showing whether an SMS/mail function is switched on. The view
 * model resolves the element's function model once when built, then each reload copies the Switch
 * bit of the model's status flags into that icon.
 */
using System.Windows.Controls;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxSmsMail;

public partial class PanelIconUc : UserControl
{
   public PanelIconUc()
   {
      InitializeComponent();
   }
}

public class PanelIconUcViewModel : PanelIconBaseViewModel
{
   private FENTATIA.Model.Core.Functions.v2.FnSmsMail? _FxModel;

   public PanelIconUcViewModel(FENTATIA.Model.Core.IElement iEle) : base(iEle)
   {

      // Stays null when the element is not a function or the predefined function is not an
      // FnSmsMail, which turns OnReload into a no-op.
      _FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as Model.Core.Functions.IFunction) as Model.Core.Functions.v2.FnSmsMail;

      OnOff = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg",
                           "MainPanel/Functions/Status/Generali/OffStop.svg", SmsMailEnum.GetFlagString((int) SmsMailEnum.FlagEnum.Switch), Keys.Function.CounterAlarm.LiveIcon.Off.Localize());
   }

   protected override void OnReload()
   {
      if (_FxModel == null)
         return;

      var flag = (SmsMailEnum.FlagEnum) _FxModel.Status.Flags.CurrentValue;
      // HasFlag is true only when the Switch bit is set in the current flags value.
      OnOff.Bit = flag.HasFlag(SmsMailEnum.FlagEnum.Switch);
   }

   #region Props

   IconItem? _onOff;

   public IconItem OnOff
   {
      get => _onOff;
      set
      {
         if (Equals(_onOff, value))
            return;
         _onOff = value;
         OnPropertyChanged();
      }
   }

   #endregion
}
