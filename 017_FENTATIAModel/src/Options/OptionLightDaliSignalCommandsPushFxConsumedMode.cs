using System;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Option applicable for the Smart Light push buttons (LightDaliSignalCommandsPush) - FnSmartLight
    /// Consumed Mode: the work mode and the level and colour limits of the owner function, as the
    /// switch counterpart (OptionLightDaliSignalCommandsSwitchFxConsumedMode) reads them.
    /// </summary>
    [Serializable]
    public class OptionLightDaliSignalCommandsPushFxConsumedMode : Option
    {
        public OptionLightDaliSignalCommandsPushFxConsumedMode() : base(Common.OptionFamilies.Signal_LightDaliSignalCommandsPush)
        {
        }

        public OptionLightDaliSignalCommandsPushFxConsumedMode(IElement owner) : base(Common.OptionFamilies.Signal_LightDaliSignalCommandsPush, owner)
        {
        }

        /// <summary>
        /// is readonly
        /// </summary>
        public bool IsReadOnly { get; set; }

        public SmartLightWorkModes SelectedWorkMode { get; set; }

        public int LevelMin { get; set; }

        public int LevelMax { get; set; }

        public int ColourMin { get; set; }

        public int ColourMax { get; set; }

        public int ColourValidMin { get; set; }

        public int ColourValidMax { get; set; }

        /// <summary>
        /// Reads the work mode and limits from the owner FnSmartLight and its dynamic data; any
        /// other owner leaves them as they are.
        /// </summary>
        public void PopulateDinamicOptOpt()
        {
            if (!(Owner is IFunction function))
                return;
            if (!(PredefinedFunctionHelper.GetAsPredefinedFunction(function) is FnSmartLight owf))
                return;
            SelectedWorkMode = owf.WorkMode.Value;
            SmartLightActionConfigurationInfo info = FnSmartLightOptionHelper.GetActionInfos(SelectedWorkMode, SmartLightActionTypes.Rising);
            LevelMin = info.LevelMin;
            LevelMax = info.LevelMax;
            ColourMax = info.ColourMax;
            ColourMin = info.ColourMin;
            SmartLightActionDynamicData dynamicData = FnSmartLightOptionHelper.LoadDynamicData(Owner.UId);
            if (dynamicData != null)
            {
                ColourValidMin = dynamicData.LowestTcUser;
                ColourValidMax = dynamicData.HighestTcUser;
                SelectedWorkMode = dynamicData.WorkMode;
            }
        }

        public override void Reset()
        {
        }

        public override string GetAsTag()
        {
            return String.Empty;
        }
    }
}
