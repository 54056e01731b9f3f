namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Defines the configurations for <see cref="SmartLightActionData"/>
    /// </summary>
    public class SmartLightActionConfigurationInfo
    {
        /// <summary>
        /// Instantiate a new instance
        /// </summary>
        public SmartLightActionConfigurationInfo()
        {
            OnInit();
        }

        private void OnInit()
        {
            LevelMin = -1;
            // 5018 is the highest level code labelled, the last calibration command. The minimum
            // of -1 keeps the null code reachable.
            LevelMax = 5018;
            LevelIsVisibile = true;

            ColourMin = -1;
            // The colour range starts at -1 so the null code is allowed. ColourValidMin of 1
            // leaves 0 (auto) and -1 (null) outside the valid range, and GetColourLabel handles
            // both of them before its range check.
            ColourMax = 65534;
            ColourValidMin = 1;
            ColourValidMax = 65534;
            ColourIsVisibile = true;

            // By default every option is offered. Callers can narrow the mask for each action.
            OptionSetMask = SmartLightOptionSet.Option1_ToggleOff |
                            SmartLightOptionSet.Option2_StartEnergySaveTimer |
                            SmartLightOptionSet.Option3_ToggleDimmerConstantMode |
                            SmartLightOptionSet.Option4_SetDimmerMode |
                            SmartLightOptionSet.Option5_SetCostantMode |
                            SmartLightOptionSet.Option6_StartReturnToConstantModeTimer |
                            SmartLightOptionSet.Option7_ToggleAutoColourMode |
                            SmartLightOptionSet.Option8_SetAutoColourMode |
                            SmartLightOptionSet.Option9_ResetAutoColourMode |
                            SmartLightOptionSet.Option10_StartReturnToAutoColourModeTimer;
            OptionSetIsVisibile = true;

            // Enable11 is not in the default automation mask, while Enable12 is.
            EnableAutomationSetMask =   SmartLightEnableAutomationSet.Enable2_LightOn |
                                        SmartLightEnableAutomationSet.Enable1_LightOff |
                                        SmartLightEnableAutomationSet.Enable3_RoomPresenceOn |
                                        SmartLightEnableAutomationSet.Enable4_RoomPresenceOff |
                                        SmartLightEnableAutomationSet.Enable5_DayTimeOn |
                                        SmartLightEnableAutomationSet.Enable6_DayTimeOff |
                                        SmartLightEnableAutomationSet.Enable7_NightTimeOn |
                                        SmartLightEnableAutomationSet.Enable8_NightTimeOff |
                                        SmartLightEnableAutomationSet.Enable9_RtcOn |
                                        SmartLightEnableAutomationSet.Enable10_RtcOff |
                                        SmartLightEnableAutomationSet.Enable12_AndorOr;
            EnableAutomationSetIsVisibile = true;

            ActionType = SmartLightActionTypes.ActionType1_command;
        }

        public bool LevelIsVisibile { get; set; }
        public int LevelMin { get; set; }
        public int LevelMax { get; set; }

        public bool ColourIsVisibile { get; set; }
        public int ColourMax { get; set; }
        public int ColourMin { get; set; }
        public int ColourValidMax { get; set; }
        public int ColourValidMin { get; set; }

        public bool OptionSetIsVisibile { get; set; }
        public SmartLightOptionSet OptionSetMask { get; set; }

        public bool EnableAutomationSetIsVisibile { get; set; }
        public SmartLightEnableAutomationSet EnableAutomationSetMask { get; set; }

        public SmartLightActionTypes ActionType { get; set; }
    }

    /// <summary>
    /// Defines the smart light action data used by Smar light action page view model(s)
    /// </summary>
    public class SmartLightActionData
    {
        /// <summary>
        /// Instantiate a new instance of the class.
        /// </summary>
        /// <param name="level">The smart light level.</param>
        /// <param name="colour">The smart light colour.</param>
        /// <param name="option">The smart light option.</param>
        /// <param name="enable">The smart light enable.</param>
        /// <param name="actionType">The smart light action type.</param>
        public SmartLightActionData(int level, int colour, SmartLightOptionSet option, SmartLightEnableAutomationSet enable, SmartLightActionTypes actionType)
        {
            Level = level;
            Colour = colour;
            Option = option;
            Enable = enable;
            ActionType = actionType;
        }

        /// <summary>
        /// Gets the smart light level.
        /// </summary>
        public int Level { get; private set; }

        /// <summary>
        /// Gets the smart light colour.
        /// </summary>
        public int Colour { get; private set; }

        /// <summary>
        /// Gets the smart light option.
        /// </summary>
        public SmartLightOptionSet Option { get; private set; }

        /// <summary>
        /// Gets the smart light enable.
        /// </summary>
        public SmartLightEnableAutomationSet Enable { get; private set; }

        /// <summary>
        /// Gets the smart light action type.
        /// </summary>
        public SmartLightActionTypes ActionType { get; private set; }

        /// <summary>
        /// Gets the serialized object.
        /// </summary>
        /// <param name="isForLiveData">Flag indicating whether the serialized object is performed for live data or not.</param>
        /// <returns>The serialized object</returns>
        public string GetSerializedObject(bool isForLiveData = false)
        {
            // Serialization is delegated to FnSmartLightOptionHelper. The isForLiveData flag is
            // passed on unchanged.
            return FnSmartLightOptionHelper.GetAsSerializedObject(this, isForLiveData);
        }
    }

    /// <summary>
    /// Defines the smart light action dynamic data used by Smar light action page view model(s)
    /// </summary>
    public class SmartLightActionDynamicData
    {
        /// <summary>
        /// Gets or sets the highest TC user.
        /// </summary>
        public int HighestTcUser { get; set; }

        /// <summary>
        /// Gets or sets the lowest TC user.
        /// </summary>
        public int LowestTcUser { get; set; }

        /// <summary>
        /// Gets or sets the work mode.
        /// </summary>
        public SmartLightWorkModes WorkMode { get; set; }
    }
}
