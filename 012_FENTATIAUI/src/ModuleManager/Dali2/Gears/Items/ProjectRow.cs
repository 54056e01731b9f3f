/*
 * Wraps one project signal as a bindable row for the gear view, with its Sa value, link state,
 * reserved value and a field row built from the signal's gear record. The constructor reads the
 * signal's Dali2GearSig data into the row. The property setters keep Sa, its visibility and the
 * link tooltip in step. Save writes everything back into the same signal, including a modality and
 * work mode chosen by GetIsTc. RowHelper picks the field row and panel type from the record or row
 * type, and turns a row's edited values into write commands on a task.
 */
using System;
using System.Windows;

using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Items.GearStd;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Items.GearTc;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items;
public class ProjectRow : BaseViewModel
{
    private readonly GearViewModel _vm;

    public ProjectRow(ISignal iSig, int index, GearViewModel vm)
    {
        _vm = vm;
        Signal = iSig;
        Id = iSig.UId;
        // Sa ends at -1 here, so a row whose signal is not a Dali2GearSig, or is not linked, keeps
        // an invalid Sa and a hidden Sa marker.
        Sa = Index = index; Sa = -1; _name = string.IsNullOrEmpty(Signal.Name) ? Signal.DefName : Signal.Name;
        // Undo is switched off on the signal for as long as this row exists.
        Signal.DisableUndo = true;

        if (Signal.GetSignalAdvanceProperty() is Dali2GearSig sig)
        {
            // The Linked setter runs before Field is assigned, so it sets Sa to -1 and finds no
            // field for the link status.
            Linked = sig.SigLinked.Value;
            Reserved = sig.Reserved.Value;
            Field = RowHelper.GetFieldRow(SourceEnum.Project, sig.Gear.Record, _vm);
            Field.UpdateVisibility();
            // Needed because the Linked setter above saw no Field; only a linked row takes its Sa
            // from the field row.
            if (Linked) Sa = Field.Sa;
        }
    }

    #region Property
    public ISignal Signal { get; }

    private int _id; public int Id { get => _id; set { if (_id == value) return; _id = value; OnPropertyChanged(nameof(Id)); } }

    private GearBaseRow? _field; public GearBaseRow? Field { get => _field; set { if (Equals(_field, value)) return; _field = value; OnPropertyChanged(nameof(Field)); } }
    private Visibility _saVisibility = Visibility.Hidden; public Visibility SaVisibility { get => _saVisibility; set { if (_saVisibility == value) return; _saVisibility = value; OnPropertyChanged(nameof(SaVisibility)); } }
    public int Index { get; }
    /// <summary>
    /// A null or empty value is stored as the signal's DefName. The raw value, not the fallback, is
    /// passed on to multi-editing.
    /// </summary>
    private string? _name; public string? Name { get => _name; set { if (_name != value) { _name = string.IsNullOrEmpty(value) ? Signal.DefName : value; OnPropertyChanged(nameof(Name)); if (!_vm.DisableMultiEditing) _vm.MultiEditingGroupName(value); } } }
    /// <summary>
    /// Sa is valid from 0 to 63 inclusive; the -1 used for unlinked rows fails.
    /// </summary>
    public bool ValidSa() => Sa is >= 0 and <= 63;

    private int _reserved; public int Reserved { get => _reserved; set { if (_reserved != value) { _reserved = value; OnPropertyChanged(nameof(Reserved)); } } }
    private int _sa; public int Sa { get => _sa; set { if (_sa != value) { _sa = value; OnPropertyChanged(nameof(Sa)); SaVisibility = ValidSa() ? Visibility.Visible : Visibility.Hidden; } } }

    /// <summary>
    /// Changing the link state copies Sa again from the field row, or -1 if there is none, then
    /// refreshes the tooltip and bus status.
    /// </summary>
    private bool _linked; public bool Linked { get => _linked; set { if (_linked != value) { _linked = value; OnPropertyChanged(nameof(Linked)); Sa = Field?.Sa ?? -1; UpdateLinkStatus(); } } }

    private string _linkToolTip = ""; public string LinkToolTip { get => _linkToolTip; set { if (string.Equals(_linkToolTip, value, StringComparison.Ordinal)) return; _linkToolTip = value; OnPropertyChanged(nameof(LinkToolTip)); } }
    private Visibility _linkVisibility = Visibility.Hidden; public Visibility LinkVisibility { get => _linkVisibility; set { if (_linkVisibility == value) return; _linkVisibility = value; OnPropertyChanged(nameof(LinkVisibility)); } }

    private int _busStatus; public int BusStatus { get => _busStatus; set { if (_busStatus == value) return; _busStatus = value; OnPropertyChanged(nameof(BusStatus)); } }
    private string _busStatusTxt = ""; public string BusStatusTxt { get => _busStatusTxt; set { if (string.Equals(_busStatusTxt, value, StringComparison.Ordinal)) return; _busStatusTxt = value; OnPropertyChanged(nameof(BusStatusTxt)); } }

    #endregion

    #region Method
    /// <summary>
    /// Without a field row, or with an invalid field Sa, the link tooltip and icon are cleared and
    /// BusStatus drops to 0. Otherwise the tooltip is picked by Linked from the view model and the
    /// status is read from the field row.
    /// </summary>
    public void UpdateLinkStatus()
    {
        if (_vm == null) return;
        if (Field == null || !Field.ValidSa())
        {
            LinkToolTip = string.Empty;
            LinkVisibility = Visibility.Hidden;
            BusStatus = 0;
            return;
        }
        LinkToolTip = Linked ? _vm.LinkOnGearToolTip : _vm.LinkOffGearToolTip;
        LinkVisibility = Visibility.Visible;
        BusStatus = Field.GetBusStatus();
    }

    public bool GetIsTc()
    {
        bool isTc = false;
        // A non-zero Reserved overrides the record: 2 means Tc, and any other non-zero value means
        // standard, for example Reserved 1 gives false even when Field.IsTc is true. Only 0 defers
        // to the field row, and with no field row the result is false.
        if (Reserved != 0) { isTc = Reserved == 2; }
        else if (Field != null) { isTc = Field.IsTc; }
        return isTc;
    }
    public void Save()
    {
        // A signal without Dali2GearSig data is left untouched.
        if (Signal.GetSignalAdvanceProperty() is not Dali2GearSig sig) return;
        Signal.Name = Name!;
        sig.Reserved.Value = Reserved;
        sig.SigLinked.Value = Linked;
        // The field row writes its own values into the signal's gear record before Sa is stored.
        Field?.Save(sig.Gear);
        sig.DaliSa.Value = Sa;
        var tc = GetIsTc();
        // Modality and WorkMode are both chosen by GetIsTc: Tc gives "DimmerDaliT8Tc" and 1,
        // otherwise "DimmerDaliT8" and 0.
        Signal.GetSignalProperty().Modality.Value = tc ? "DimmerDaliT8Tc" : "DimmerDaliT8";
        Signal.GetSignalProperty().WorkMode!.Value = tc ? 1 : 0;
    }
    #endregion
}

public static class RowHelper
{
    /// <summary>
    /// A RecordGearTc gets a GearTcRow, and any other record gets a GearStdRow.
    /// </summary>
    public static GearBaseRow GetFieldRow(SourceEnum senum, RecordGearBase rec, GearViewModel vm)
    {
        return rec switch
        {
            RecordGearTc _ => new GearTcRow(senum, rec, vm),
            _ => new GearStdRow(senum, rec, vm)
        };
    }

    /// <summary>
    /// True only when both records are Tc or both are Std. The Tc-and-other arm sits before the Std
    /// arm, so a Tc record never matches as Std.
    /// </summary>
    public static bool SameRec(RecordGearBase ra, RecordGearBase rb)
    {
        return (ra, rb) switch
        {
            (RecordGearTc, RecordGearTc) => true,
            (RecordGearTc, _) => false,
            (RecordGearStd, RecordGearStd) => true,
            _ => false
        };
    }

    /// <summary>
    /// Returns the panel matching the row type, or null for a null or unknown row.
    /// </summary>
    public static IGearUc? GetPanel(GearBaseRow? row)
    {
        if (row == null) return null;
        return row switch
        {
            GearTcRow ra => new GearTcUc(ra),
            GearStdRow rb => new GearStdUc(rb),
            _ => null
        };
    }

    /// <summary>
    /// Adds commands only for a valid Sa and an existing original record. Groups are compared with
    /// the original, while every other value is sent only when its field reports UserChanged.
    /// </summary>
    public static void AddWriteCmds(CmdsTaskItem task, GearBaseRow? row)
    {
        if (task == null || row == null || !row.ValidSa()) return;
        var orig = row.GetOrigianl();
        if (orig == null) return;
        if (row.Groups != orig.Groups) FactoryDaliCmd.AddCmdsSetGearGroup(row.Groups, row.Sa, task);

        var scenes = new[]
        {
            row.S01, row.S02, row.S03, row.S04, row.S05, row.S06, row.S07, row.S08,
            row.S09, row.S10, row.S11, row.S12, row.S13, row.S14, row.S15, row.S16
        };
        // Scene fields S01 to S16 are written with indices 0 to 15.
        for (var i = 0; i < scenes.Length; i++) WriteScene(i, scenes[i], row.Sa, task);

        if (row.LevelMin.UserChanged) FactoryDaliCmd.AddCmdsSetGearMin(row.LevelMin.User, row.Sa, task);
        if (row.LevelMax.UserChanged) FactoryDaliCmd.AddCmdsSetGearMax(row.LevelMax.User, row.Sa, task);
        if (row.FadeRate.UserChanged) FactoryDaliCmd.AddCmdsSetGearFadeRate(row.FadeRate.User, row.Sa, task);
        if (row.FadeTime.UserChanged) FactoryDaliCmd.AddCmdsSetGearFadeTime(row.FadeTime.User, row.Sa, task);
        if (row.PowerOn.UserChanged) FactoryDaliCmd.AddCmdsSetGearPowerOn(row.PowerOn.User, row.Sa, task);
        if (row.SystemFailure.UserChanged) FactoryDaliCmd.AddCmdsSetGearSystemFailure(row.SystemFailure.User, row.Sa, task);
    }

    private static void WriteScene(int index, FieldComboVm f, int sa, CmdsTaskItem task)
    {
        if (f.UserChanged) FactoryDaliCmd.AddCmdsSetScene(index, f.User, sa, task);
    }

    /// <summary>
    /// Runs only when the original record is a RecordGearTc and the row is a GearTcRow.
    /// </summary>
    public static void AddWriteCmdsTc(CmdsTaskItem task, GearBaseRow? row)
    {
        if (task == null || row == null || !row.ValidSa()) return;
        if (row.GetOrigianl() is not RecordGearTc) return;
        if (row is not GearTcRow tcRow) return;

        if (tcRow.TcMin.UserChanged) FactoryDaliCmd.AddCmdsSetGeaTcMin(tcRow.TcMin.User, tcRow.Sa, task);
        if (tcRow.TcMax.UserChanged) FactoryDaliCmd.AddCmdsSetGeaTcMax(tcRow.TcMax.User, tcRow.Sa, task);
        // The Tc power-on and system-failure commands also carry the row's plain PowerOn and
        // SystemFailure user values.
        if (tcRow.TcPowerOn.UserChanged) FactoryDaliCmd.AddCmdsSetGeaTcPowerOn(tcRow.TcPowerOn.User, tcRow.PowerOn.User, tcRow.Sa, task);
        if (tcRow.TcSystemFailure.UserChanged) FactoryDaliCmd.AddCmdsSetGearTcSystemFailure(tcRow.TcSystemFailure.User, tcRow.SystemFailure.User, tcRow.Sa, task);
    }
}
