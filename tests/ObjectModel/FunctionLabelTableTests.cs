using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // The label tables of the functions against the values the controller's notes (017 ApiNotes)
    // and the panels' own numbers give.
    public class FunctionLabelTableTests
    {
        [Fact]
        public void SequenceNewStartIsOneForNothingTwoToRestartTheSequenceThreeToRestartTheStep()
        {
            Assert.Equal(new[] { 1, 2, 3 }, SequenceEnum.GetNewStartWorkModeList().Keys.OrderBy(k => k));
            Assert.Equal((1, 2, 3), ((int)SequenceEnum.NewStartWorkModeEnum.Ignore, (int)SequenceEnum.NewStartWorkModeEnum.FromFirstStep, (int)SequenceEnum.NewStartWorkModeEnum.FromCurrentStep));

            var options = new Options();
            SequenceOptionHelper.SetupOptions(5, new Ids(), options);
            var mode = options.All.Single(o => o.Identifier.SystemName == SequenceOptionHelper.NewStartWorkMode).GetManagedAsset("Content") as AssetInt;
            Assert.Equal((1, 3, 1), (mode.Min, mode.Max, mode.Default));
        }

        [Fact]
        public void SmartCalendarDisableActionsFollowTheClocksAndThePanelsTimeoutToggleIsFive()
        {
            var map = SmartCalendarEnum.GetActionList();
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, map.Keys.OrderBy(k => k));
            Assert.Equal(5, (int)SmartCalendarEnum.Action.ToggleDisableWithTimeout);
            Assert.Equal(map[(int)SmartCalendarEnum.Action.ToggleDisableWithTimeout], SmartCalendarEnum.GetActionTxt(5));
            Assert.Equal("DisableToggleTimeout", SmartCalendarEnum.GetMapActionWebApi()[4]);
            Assert.Equal("DisableOnTimeout", SmartCalendarEnum.GetMapActionWebApi()[1]);
        }

        [Fact]
        public void MotorAutomationConfigBitsAreTheOnesTheIconsAndTheActionPanelTestAndDigitalAutomationIsFlagBit13()
        {
            Assert.Equal(new[] { 256, 512, 1024, 2048, 4096 }, new[]
            {
                MotorEnum.ConfigFlagsBit.LightSensor, MotorEnum.ConfigFlagsBit.WindSensor, MotorEnum.ConfigFlagsBit.TemperatureSensor,
                MotorEnum.ConfigFlagsBit.RainSensor, MotorEnum.ConfigFlagsBit.AnalogSensor,
            }.Select(b => (int)b));
            Assert.Equal(2, (int)MotorEnum.ConfigFlagsBit.Tilt);
            var others = MotorEnum.ConfigFlagsBit.FastOutput | MotorEnum.ConfigFlagsBit.NoCustomCommandButtons | MotorEnum.ConfigFlagsBit.ENABLE_EMERGENCY_INPUTS;
            Assert.Equal(0, (int)others & 0x1F00);
            Assert.Equal(1 << 13, (int)MotorEnum.FlagEnum.AutomationDigitalOn);
            Assert.Equal(20, MotorEnum.GetMapFlag().Count);
        }

        [Fact]
        public void SwitchHasTheSixteenCommandValuesOfTheNotesAndThePanelsTurnOffIsOff()
        {
            var map = SwitchEnum.GetMapAction();
            Assert.Equal(Enumerable.Range(0, 17), map.Keys.OrderBy(k => k));
            Assert.Equal(16, SwitchEnum.GetMapActionWebApi().Count);
            Assert.Equal("On", SwitchEnum.GetMapActionWebApi()[(int)SwitchEnum.Action.TurnOn - 1]);
            Assert.Equal("Off", SwitchEnum.GetMapActionWebApi()[(int)SwitchEnum.Action.TurnOff - 1]);
            Assert.Equal("DisableOnOffToggleTimeout", SwitchEnum.GetMapActionWebApi()[(int)SwitchEnum.Action.DisableOnToggleTimeout - 1]);
            Assert.Equal(map[(int)SwitchEnum.Action.Toggle], SwitchEnum.GetActionString(0, SwitchEnum.GeDefaultLinkCommandPush() is FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkPush push ? push.Click : null));
        }

        [Fact]
        public void SmartLightForcesAreActivateReleaseToggleWithThePanelsTogglesOnSevenAndTenAndItsStatesFollowTheNotes()
        {
            Assert.Equal((7, 10), ((int)SmartLightEnum.ActionBasicEnum.A07ForceOnToggle, (int)SmartLightEnum.ActionBasicEnum.A10ForceOffToggle));
            var web = SmartLightEnum.GetMapActionWebApi();
            Assert.Equal(13, web.Count);
            Assert.Equal(new[] { "ForceOnToggle", "ForceOffToggle", "ForceValToggle" }, new[] { web[6], web[9], web[12] });

            var onOff = SmartLightEnum.GetActionBasicMap((int)SmartLightEnum.CfgFlagEnum.F01OnOff);
            Assert.Contains((int)SmartLightEnum.ActionBasicEnum.A08ForceOffOn, onOff.Keys);
            Assert.DoesNotContain((int)SmartLightEnum.ActionBasicEnum.A11ForceValOn, onOff.Keys);
            Assert.Equal(13, SmartLightEnum.GetActionBasicMap(0).Count);

            // The constant light's and the colour temperature's state values of the notes.
            Assert.Equal((1, 3, 5), ((int)SmartLightEnum.StateCtrlLuxEnum.S01Init, (int)SmartLightEnum.StateCtrlLuxEnum.S03Fail, (int)SmartLightEnum.StateCtrlLuxEnum.S05DisabledTimeout));
            Assert.Equal(3, (int)SmartLightEnum.StateTableTcEnum.S03ManualTimeout);
        }
    }
}
