/*
 * Shows the live state of a temperature system function as fourteen icons. Twelve cover the season
 * (mid, winter, summer) in plain, calendar, algorithm and forced variants, and two show
 * automation-disable states. The constructor resolves the function model once and builds each icon
 * from an SVG path and a localization key. OnReload then sets each icon's Bit from the matching
 * member of the status flags enum. After construction the icon objects are never replaced; only
 * their Bit values change.
 */
using System.Windows.Controls;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxTemperatureSystem;

public partial class PanelIconUc : UserControl
{
   public PanelIconUc()
   {
      InitializeComponent();
   }
}

public class PanelIconUcViewModel : PanelIconBaseViewModel
{
   /// <summary>
   /// Null when the element's predefined function is not an FnTemperatureSystem; all reload work is
   /// then skipped.
   /// </summary>
   private FENTATIA.Model.Core.Functions.v2.FnTemperatureSystem? _FxModel;
   /// <summary>
   /// Backing fields for the icon properties below; all are assigned in the constructor, so the
   /// non-nullable getters return non-null values afterwards.
   /// </summary>
   IconItem? _seasonMid;
   IconItem? _seasonWinter;
   IconItem? _seasonSummer;
   IconItem? _seasonMidCalendar;
   IconItem? _seasonWinterCalendar;
   IconItem? _seasonSummerCalendar;
   IconItem? _seasonMidAlgorithm;
   IconItem? _seasonWinterAlgorithm;
   IconItem? _seasonSummerAlgorithm;
   IconItem? _seasonMidForced;
   IconItem? _seasonWinterForced;
   IconItem? _seasonSummerForced;
   IconItem? _disableAutomation;
   IconItem? _disableAutomationTimer;

   public PanelIconUcViewModel(Model.Core.IElement iEle) : base(iEle)
   {
      // Resolved only here, so every reload keeps reading the model found at construction.
      _FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as Model.Core.Functions.IFunction) as Model.Core.Functions.v2.FnTemperatureSystem;

      // Unlike the switch and SMS/mail icons, these receive the localization key object itself
      // rather than a flag string or an already localized text.
      SeasonMid = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonMid.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonMid);
      SeasonWinter = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonWinter.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonWinter);
      SeasonSummer = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonSummer.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonSummer);
      // The calendar icons use the keys with the Rtc suffix, so the image name and the key name
      // differ for these three.
      SeasonMidCalendar = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonMidCalendar.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonMidRtc);
      SeasonWinterCalendar = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonWinterCalendar.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonWinterRtc);
      SeasonSummerCalendar = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonSummerCalendar.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonSummerRtc);
      // The algorithm and forced variants follow the same pattern with their own image and key.
      // Adding a new state therefore takes a field, a property, a constructor line and an OnReload
      // line.
      SeasonMidAlgorithm = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonMidAlgorithm.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonMidAlgorithm);
      SeasonWinterAlgorithm = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonWinterAlgorithm.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonWinterAlgorithm);
      SeasonSummerAlgorithm = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonSummerAlgorithm.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonSummerAlgorithm);
      SeasonMidForced = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonMidForced.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonMidForced);
      SeasonWinterForced = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonWinterForced.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonWinterForced);
      SeasonSummerForced = new IconItem("MainPanel/Functions/Status/TemperatureSystem/SeasonSummerForced.svg", Keys.Function.TemperatureSystem.LiveIcon.SeasonSummerForced);
      // The two automation-disable icons reuse images from the alarm and astronomical clock
      // folders rather than the temperature system folder.
      DisableAutomation = new IconItem("MainPanel/Functions/Status/Alarm/ResetStatus.svg", Keys.Function.TemperatureSystem.LiveIcon.DisableAutomation);
      DisableAutomationTimer = new IconItem("MainPanel/Functions/Status/AstronomicalClock/DisableTimerRunning.svg", Keys.Function.TemperatureSystem.LiveIcon.TimerDisableLive);
   }

   protected override void OnReload()
   {
      // Without a resolved model there is no status to read, so the icons keep whatever Bit values
      // they already have.
      if (_FxModel == null)
         return;

      // The raw flags value is read once and cast to the temperature system flags enum, so all
      // fourteen checks see the same snapshot.
      var flag = (ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum) _FxModel.Status.Flags.CurrentValue;

      // Each line sets one icon from one enum member, and HasFlag is true only when every bit of
      // that member is set in the value. The season, calendar, algorithm and forced indications
      // are set independently, so several can be on together if the flags say so.
      SeasonMid.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonMid);
      SeasonWinter.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonWinter);
      SeasonSummer.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonSummer);
      SeasonMidCalendar.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonMidCalendar);
      SeasonWinterCalendar.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonWinterCalendar);
      SeasonSummerCalendar.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonSummerCalendar);
      SeasonMidAlgorithm.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonMidAlgorithm);
      SeasonWinterAlgorithm.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonWinterAlgorithm);
      SeasonSummerAlgorithm.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonSummerAlgorithm);
      SeasonMidForced.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonMidForced);
      SeasonWinterForced.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonWinterForced);
      SeasonSummerForced.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.SeasonSummerForced);
      DisableAutomation.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.DisableAutomation);
      // DisableAutomationTimer is set from its own flag member, separately from DisableAutomation,
      // so both icons can show at once.
      DisableAutomationTimer.Bit = flag.HasFlag(ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemStatus.FlagsEnum.DisableAutomationTimer);
   }

   #region Props

   public IconItem SeasonMid
   {
      get => _seasonMid;
      set
      {
         // Every setter below uses the same guard: assigning the same item raises no change
         // notification. In this class the setters run only in the constructor, because OnReload
         // mutates Bit on the existing items.
         if (Equals(_seasonMid, value))
            return;
         _seasonMid = value;
         OnPropertyChanged();
      }
   }

   public IconItem SeasonWinter
   {
      get => _seasonWinter;
      set
      {
         if (Equals(_seasonWinter, value))
            return;
         _seasonWinter = value;
         OnPropertyChanged();
      }
   }

   public IconItem SeasonSummer
   {
      get => _seasonSummer;
      set
      {
         if (Equals(_seasonSummer, value))
            return;
         _seasonSummer = value;
         OnPropertyChanged();
      }
   }

   public IconItem SeasonMidCalendar
   {
      get => _seasonMidCalendar;
      set
      {
         if (Equals(_seasonMidCalendar, value))
            return;
         _seasonMidCalendar = value;
         OnPropertyChanged();
      }
   }

   /// <summary>
   /// Each property from here on differs only in its backing field; the guard and the notification
   /// are identical.
   /// </summary>
   public IconItem SeasonWinterCalendar
   {
      get => _seasonWinterCalendar;
      set
      {
         if (Equals(_seasonWinterCalendar, value))
            return;
         _seasonWinterCalendar = value;
         OnPropertyChanged();
      }
   }

   public IconItem SeasonSummerCalendar
   {
      get => _seasonSummerCalendar;
      set
      {
         if (Equals(_seasonSummerCalendar, value))
            return;
         _seasonSummerCalendar = value;
         OnPropertyChanged();
      }
   }

   public IconItem SeasonMidAlgorithm
   {
      get => _seasonMidAlgorithm;
      set
      {
         if (Equals(_seasonMidAlgorithm, value))
            return;
         _seasonMidAlgorithm = value;
         OnPropertyChanged();
      }
   }

   public IconItem SeasonWinterAlgorithm
   {
      get => _seasonWinterAlgorithm;
      set
      {
         if (Equals(_seasonWinterAlgorithm, value))
            return;
         _seasonWinterAlgorithm = value;
         OnPropertyChanged();
      }
   }

   public IconItem SeasonSummerAlgorithm
   {
      get => _seasonSummerAlgorithm;
      set
      {
         if (Equals(_seasonSummerAlgorithm, value))
            return;
         _seasonSummerAlgorithm = value;
         OnPropertyChanged();
      }
   }

   public IconItem SeasonMidForced
   {
      get => _seasonMidForced;
      set
      {
         if (Equals(_seasonMidForced, value))
            return;
         _seasonMidForced = value;
         OnPropertyChanged();
      }
   }

   public IconItem SeasonWinterForced
   {
      get => _seasonWinterForced;
      set
      {
         if (Equals(_seasonWinterForced, value))
            return;
         _seasonWinterForced = value;
         OnPropertyChanged();
      }
   }

   public IconItem SeasonSummerForced
   {
      get => _seasonSummerForced;
      set
      {
         if (Equals(_seasonSummerForced, value))
            return;
         _seasonSummerForced = value;
         OnPropertyChanged();
      }
   }

   public IconItem DisableAutomation
   {
      get => _disableAutomation;
      set
      {
         if (Equals(_disableAutomation, value))
            return;
         _disableAutomation = value;
         OnPropertyChanged();
      }
   }

   /// <summary>
   /// This is the last icon. Like the others, it is created in the constructor and must exist
   /// before the first OnReload, which dereferences every property without a null check.
   /// </summary>
   public IconItem DisableAutomationTimer
   {
      get => _disableAutomationTimer;
      set
      {
         if (Equals(_disableAutomationTimer, value))
            return;
         _disableAutomationTimer = value;
         OnPropertyChanged();
      }
   }

   #endregion
}
