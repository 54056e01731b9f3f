/*
 * Shows the live state of a switch function as six icons, each tied to one bit of the function's
 * status flags. The constructor resolves the function model once and builds every icon with its
 * SVG path and the flag's display string. OnReload then reads the flags value and sets each icon's
 * Bit from its matching flag. The icons are created once, and afterwards only their Bit values
 * change.
 */
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxSwitch;

public partial class PanelIconUc : UserControl
{
   public PanelIconUc()
   {
      InitializeComponent();
   }
}

public class PanelIconUcViewModel : PanelIconBaseViewModel
{
   private FENTATIA.Model.Core.Functions.v2.FnSwitch? _FxModel;

   public PanelIconUcViewModel(FENTATIA.Model.Core.IElement iEle) : base(iEle)
   {
      // The two casts yield null when the element is not a function or the predefined function is
      // not an FnSwitch; OnReload then leaves every icon untouched.
      _FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as Model.Core.Functions.IFunction) as Model.Core.Functions.v2.FnSwitch;

      // Only this icon gets an off-state image and a localized off-state text; the other five are
      // built with a single image and the flag string.
      OnOff = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg",
                           "MainPanel/Functions/Status/Generali/OffStop.svg", SwitchEnum.GetFlagString((int) SwitchEnum.FlagEnum.Switch), Keys.Function.Switch.Tooltip.State_Off.Localize());
      EnergySave = new IconItem("MainPanel/Functions/Status/Switch/EnergySaveTimer_ON.svg",
                                SwitchEnum.GetFlagString((int) SwitchEnum.FlagEnum.EnergySave));
      Disable = new IconItem("MainPanel/Functions/Status/Alarm/ResetStatus.svg", SwitchEnum.GetFlagString((int) SwitchEnum.FlagEnum.Disable));
      DisableTimer = new IconItem("MainPanel/Functions/Status/Generali/DisableAutomation3.svg",
                                  SwitchEnum.GetFlagString((int) SwitchEnum.FlagEnum.DisableTimer));
      ForceOn = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOn.svg", SwitchEnum.GetFlagString((int) SwitchEnum.FlagEnum.ForceOn));
      ForceOff = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOff.svg", SwitchEnum.GetFlagString((int) SwitchEnum.FlagEnum.ForceOff));
   }

   protected override void OnReload()
   {
      if (_FxModel == null)
         return;

      // All six Bit values come from one read of CurrentValue, so the icons reflect a single
      // snapshot of the flags.
      var flag = (SwitchEnum.FlagEnum) _FxModel.Status.Flags.CurrentValue;
      OnOff.Bit = flag.HasFlag(SwitchEnum.FlagEnum.Switch);
      EnergySave.Bit = flag.HasFlag(SwitchEnum.FlagEnum.EnergySave);
      Disable.Bit = flag.HasFlag(SwitchEnum.FlagEnum.Disable);
      DisableTimer.Bit = flag.HasFlag(SwitchEnum.FlagEnum.DisableTimer);
      ForceOn.Bit = flag.HasFlag(SwitchEnum.FlagEnum.ForceOn);
      ForceOff.Bit = flag.HasFlag(SwitchEnum.FlagEnum.ForceOff);
   }

   #region Props

   IconItem? _onOff;
   IconItem? _energySave;
   IconItem? _disable;
   IconItem? _disableTimer;
   IconItem? _forceOn;
   IconItem? _forceOff;

   public IconItem OnOff
   {
      get => _onOff;
      set
      {
         // In this class the setters run only from the constructor, because reloads change Bit on
         // the existing items; PropertyChanged for these properties is therefore not raised on
         // reload. The Equals guard skips the notification when the same item is assigned again.
         if (Equals(_onOff, value))
            return;
         _onOff = value;
         OnPropertyChanged();
      }
   }

   public IconItem EnergySave
   {
      get => _energySave;
      set
      {
         if (Equals(_energySave, value))
            return;
         _energySave = value;
         OnPropertyChanged();
      }
   }

   public IconItem Disable
   {
      get => _disable;
      set
      {
         if (Equals(_disable, value))
            return;
         _disable = value;
         OnPropertyChanged();
      }
   }

   public IconItem DisableTimer
   {
      get => _disableTimer;
      set
      {
         if (Equals(_disableTimer, value))
            return;
         _disableTimer = value;
         OnPropertyChanged();
      }
   }

   public IconItem ForceOn
   {
      get => _forceOn;
      set
      {
         if (Equals(_forceOn, value))
            return;
         _forceOn = value;
         OnPropertyChanged();
      }
   }

   public IconItem ForceOff
   {
      get => _forceOff;
      set
      {
         if (Equals(_forceOff, value))
            return;
         _forceOff = value;
         OnPropertyChanged();
      }
   }

   #endregion
}
