/*
 * Gear row for Tc records: it loads, saves and undoes the four Tc fields and the two physical
 * limits, and turns those limits into tooltips. Each override acts only when Rec is a RecordGearTc
 * and does nothing otherwise.
 */
using System.Windows;

using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.GearTc;

public class GearTcRow : GearBaseRow
{
    public GearTcRow(SourceEnum senum, RecordGearBase rec, GearViewModel vm) : base(senum, GearEnum.GearRowType.Tc, rec, vm)
    {

    }

    protected override void OnSetData()
    {
        if (Rec is RecordGearTc rec)
        {
            // IsTc follows bit 1 of ColorType: 2 or 3 give true, 0 or 1 give false.
            IsTc = (rec.ColorType & 2) != 0;
            TcPhyMin = rec.TcPhyMin; TcPhyMax = rec.TcPhyMax;
            TcPhyMinTooltip = GetTooltip(TcPhyMin);
            TcPhyMaxTooltip = GetTooltip(TcPhyMax);
            // TcMin and TcMax get 65534 as the third argument, while TcPowerOn and TcSystemFailure
            // get 65535, which GetTooltip shows as the mask tooltip.
            TcMin.SetData(rec.TcMin, 1, 1 + 65533);
            TcMax.SetData(rec.TcMax, 1, 1 + 65533);
            TcPowerOn.SetData(rec.TcPowerOn, 1, 65535);
            TcSystemFailure.SetData(rec.TcSystem, 1, 65535);
            DataTcVisibility = Visibility.Visible;
        }
    }

    protected override void OnSave()
    {
        if (Rec is RecordGearTc rec)
        {
            rec.TcPhyMin = TcPhyMin;
            rec.TcPhyMax = TcPhyMax;
            rec.TcMin = TcMin.User;
            rec.TcMax = TcMax.User;
            rec.TcPowerOn = TcPowerOn.User;
            rec.TcSystem = TcSystemFailure.User;
        }
    }

    protected override void OnUndo()
    {
        if (Rec is RecordGearTc)
        {
            TcMin.Undo();
            TcMax.Undo();
            TcPowerOn.Undo();
            TcSystemFailure.Undo();
        }
    }

    private string GetTooltip(int tc)
    {
        var tip = string.Empty;
        if (tc <= 0 || tc > 65535) tip = "Error";
        else if (tc == 65535) tip = Keys.Dali2.Gear.MaskTooltip;
        else
        {
            // Integer division truncates: 250 gives "4000 °K" and 300 gives "3333 °K"; zero and
            // negative values are caught above, so this never divides by zero.
            var k = 1000000 / tc;
            tip = $"{k} °K";
        }
        return tip;
    }
}
