/*
 * Gear row for standard records; it only passes the Std row type to GearBaseRow and adds no
 * behaviour of its own.
 */
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.GearStd
{
    public class GearStdRow : GearBaseRow
    {
        public GearStdRow(SourceEnum senum, RecordGearBase rec, GearViewModel vm) : base(senum, GearEnum.GearRowType.Std, rec, vm)
        {
        }
    }
}
