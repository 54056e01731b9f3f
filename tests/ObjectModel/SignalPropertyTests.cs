/*
 * Tests signal options set up from an object type catalogue. The helper takes min, max, class,
 * variable index and type flags from the catalogue's default settings, then registers the option.
 * It can find the option again by id, and a reset returns edits to those settings. A second test
 * snapshots the type flags and a unit label, then restores them.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using Xunit;
using static FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty;

namespace FENTATIA.Tests.ObjectModel
{
    public class SignalPropertyTests
    {
        /// <summary>
        /// The catalogue as 017's ObjectTypeManager hands it on: one object type, a zone state
        /// (DefaultFxState, states 1 to 4).
        /// </summary>
        private class Catalogue : IObjectTypeManagerObjectModel
        {
            /// <summary>
            /// Only object type 7 has settings, and any other id returns null. The last part of the
            /// first test shows the helper falling back to the plain defaults in that case.
            /// </summary>
            public DefaultSettings GetPropertySignalDefaultSettings(int objId) => objId != 7 ? null : new DefaultSettings
            {
                TypeFlag = (SignalTypeEnum)1928528000,
                ValueMin = 1,
                ValueMax = 4,
                SigClass = 4,
                Modality = "FxStateTemperatureZone",
                SignalVarIndex = "01",
            };
        }

        [Fact]
        public void SignalOptionStartsFromItsObjectTypeAndIsRestoredUnderItsId()
        {
            var options = new Options();
            // A null id with owner 9 creates a new option from object type 7's settings and
            // registers it as the only option.
            var prop = SignalPropertyHelper.SetupOptionsSignal(null, 9, 7, new Catalogue(), new Ids(), options);

            Assert.Same(prop, Assert.Single(options.All));
            Assert.Equal((1.0, 4.0, 4, "01"), (prop.ValueMin.Value, prop.ValueMax.Value, prop.SigClass.Value, prop.VarIndex.Value));
            Assert.True(prop.TypeFlag.Value.HasFlag(SignalTypeEnum.State));

            // The user's edits go back to the object type's settings with the panel's Default and
            // with a reset.
            prop.ValueMax.Value = 9;
            prop.TypeFlag.Value |= SignalTypeEnum.UpCounter;
            // Editing changes Value but not Default, which still holds the catalogue's max, and
            // Reset returns both the max and the type flags to the catalogue's values.
            Assert.Equal(4.0, prop.ValueMax.Default);
            prop.Reset();
            Assert.Equal(4.0, prop.ValueMax.Value);
            Assert.False(prop.TypeFlag.Value.HasFlag(SignalTypeEnum.UpCounter));

            // A stored id gives back the registered option; an unknown type keeps the plain defaults.
            Assert.Same(prop, SignalPropertyHelper.SetupOptionsSignal(prop.ParameterId.Value, 9, 7, new Catalogue(), new Ids(), options));
            // Owner -3 gets a negative temporary id, and type 99 has no settings, so the range is
            // 0 to 1 and the flags are GeneralMask.
            var other = SignalPropertyHelper.SetupOptionsSignal(null, -3, 99, new Catalogue(), new Ids(), options);
            Assert.True(other.ParameterId.Value < 0);
            Assert.Equal((0.0, 1.0, SignalTypeEnum.GeneralMask), (other.ValueMin.Value, other.ValueMax.Value, other.TypeFlag.Value));
        }

        [Fact]
        public void SnapshotKeepsTypeFlagsWithTheSignBit()
        {
            var prop = new SignalProperty(5, 9);
            // The combined flags, BitFlagNoLogEvent included, and the unit label must come back
            // unchanged after the snapshot and restore.
            prop.TypeFlag.Value = SignalTypeEnum.Analog | SignalTypeEnum.BitFlagNoLogEvent;
            prop.LabelUnit.Value = "°C";
            prop.CreateSnapshot();
            prop.TypeFlag.Value = SignalTypeEnum.Digital;
            prop.LabelUnit.Value = "";

            prop.RestoreSnapshot();

            Assert.Equal(SignalTypeEnum.Analog | SignalTypeEnum.BitFlagNoLogEvent, prop.TypeFlag.Value);
            Assert.Equal("°C", prop.LabelUnit.Value);
        }
    }
}
