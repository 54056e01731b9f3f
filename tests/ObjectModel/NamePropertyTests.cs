/*
 * Tests an element's name option and its labels. Depending on the id passed, the helper creates a
 * name option with a fresh or temporary id, or returns the registered one for a known id. For a
 * stored id the manager does not hold yet, it makes a new option under that id. State labels, bit
 * labels and a Dali2 gear record are written as formatted text and read into new objects. A
 * snapshot restores both the name and the labels.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.ObjectModel.OptionModels.Signals.NameProperty;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    public class NamePropertyTests
    {
        [Fact]
        public void NewElementGetsItsDefaultNameAndARestoredOneFindsItsStoredOption()
        {
            var options = new Options();
            var ids = new Ids();

            // Owner 7 gets a new id from Ids, which the test expects to be 100, while the negative
            // owner -8 gets a negative, temporary id.
            var created = PropertyNameHelper.CreateNameProperty(null, 7, "Light 1", ids, options);
            var temporary = PropertyNameHelper.CreateNameProperty(null, -8, "Light 2", ids, options);

            Assert.Equal(("Light 1", "Light 1", true), (created.Name.Value, created.DefName.Value, created.IsDefault.Value));
            Assert.Equal(100, created.ParameterId.Value);
            Assert.True(temporary.ParameterId.Value < 0);
            // Looking up id 100 returns the registered option and ignores the empty name passed
            // in.
            Assert.Same(created, PropertyNameHelper.CreateNameProperty(100, 7, "", ids, options));

            // A stored id the manager does not hold yet: the option is made under that id, without a name.
            var restored = PropertyNameHelper.CreateNameProperty(555, 9, "ignored", ids, options);
            Assert.Equal((555, 9, ""), (restored.ParameterId.Value, restored.Identifier.OwnerId, restored.Name.Value));
            // Three options are registered, the two created ones and the restored one; the lookup
            // of id 100 adds none.
            Assert.Equal(3, options.All.Count);
        }

        [Fact]
        public void LabelsAreStoredAsTextAndASnapshotBringsBackTheName()
        {
            var prop = PropertyNameHelper.CreateNameProperty(null, 7, "Pump", new Ids(), new Options());
            // The second argument marks state 1 as the default, and the later AddStateMap(null)
            // leaves both states in place.
            prop.StateLabel.AddStateMap(new Dictionary<int, string> { { 0, "Off" }, { 1, "On" } }, 1);
            prop.BitLabel.AddBitMap(new Dictionary<int, string> { { 3, "Fault" } });
            prop.StateLabel.AddStateMap(null);

            var copy = new NameProperty(1, 7);
            copy.StateLabel.SetFromFormattedText(prop.StateLabel.GetAsFormattedText());
            // The formatted text keeps each state's value, label and default flag.
            Assert.Equal(new[] { (0, "Off", false), (1, "On", true) }, copy.StateLabel.States.Select(s => (s.State, s.Label, s.IsDefault)));
            Assert.Equal(1, copy.StateLabel.GetDefaultState().State);

            // The snapshot covers the name and the bit labels, so both the rename and the clearing
            // of States are undone.
            prop.CreateSnapshot();
            prop.Name.Value = "Renamed";
            prop.BitLabel.States.Clear();
            prop.RestoreSnapshot();

            Assert.Equal("Pump", prop.Name.Value);
            Assert.Equal("Fault", Assert.Single(prop.BitLabel.States).Label);
        }
    
        [Fact]
        public void Dali2GearRecordIsStoredWithItsKindAndSettings()
        {
            var sig = new Dali2GearSig(1, 7);
            sig.Gear.Record = new RecordGearTc { DaliSa = 5, Groups = 0b101, TcMin = 153, FadeTime = 4, Scenes = { 10, 20 } };

            var restored = new Dali2GearSig(1, 7);
            // The record's concrete type, RecordGearTc, is part of the stored text. The restored
            // Gear therefore gets that type back, with its short address, groups mask, TcMin, fade
            // time and scene list.
            restored.Gear.SetFromFormattedText(sig.Gear.GetAsFormattedText());

            var tc = Assert.IsType<RecordGearTc>(restored.Gear.Record);
            Assert.Equal((5, 0b101, 153, 4), (tc.DaliSa, tc.Groups, tc.TcMin, tc.FadeTime));
            Assert.Equal(new[] { 10, 20 }, tc.Scenes);
        }
    }
}
