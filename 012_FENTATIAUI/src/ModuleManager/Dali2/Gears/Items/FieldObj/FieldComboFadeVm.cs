/*
 * Edit field for a fade time or fade rate choice. The constructor picks the matching value-to-text
 * list from DaliSettings and a tooltip, and SetData loads a value with its bounds. Changes to User
 * update UserChanged and notify the row through Vm.FieldComboFadeChanged, and OnUndo returns to
 * Original through the same setter.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;

public class FieldComboFadeVm : FieldBaseVm
{
    public FieldComboFadeVm(FieldType.FieldEnum typ, GearBaseRow vm) : base(typ, vm)
    {
        // Only Time and Rate are handled; any other type leaves FadeList null and Msg unset.
        switch (Typ)
        {
            case FieldType.FieldEnum.Time:
                FadeList = DaliSettings.GetDicFadeTime();
                Msg = (string)FENTATIA.Localization.Keys.Dali2.Gear.FadeTimeTooltip;
                break;
            case FieldType.FieldEnum.Rate:
                FadeList = DaliSettings.GetDicFadeRate();
                Msg = (string)FENTATIA.Localization.Keys.Dali2.Gear.FadeRateTooltip;
                break;
        }
    }

    public void SetData(int val, int min, int max)
    {
        Min = min;
        Max = max;
        Original = val;
        User = val;
        // This runs after User is assigned, so it comes after the UserChanged update and row
        // notification that assignment may make.
        ResetChanged();
    }

    protected override void OnUndo()
    {
        User = Original;
    }

    private int _user;
    public int User
    {
        get => _user;
        set
        {
            // Negative values are dropped without notice; Min and Max are stored but not checked
            // here.
            if (_user == value || value < 0) return;
            _user = value;
            OnPropertyChanged();
            UserChanged = Original != User;
            Vm.FieldComboFadeChanged(this);
        }
    }

    private int _original;
    public int Original
    {
        get => _original;
        set
        {
            if (_original == value) return;
            _original = value;
            OnPropertyChanged();
        }
    }

    private IDictionary<int, string> _fadeList;
    public IDictionary<int, string> FadeList
    {
        get => _fadeList;
        set
        {
            if (Equals(_fadeList, value)) return;
            _fadeList = value;
            OnPropertyChanged();
        }
    }

    private int _fadeIndex;
    public int FadeIndex
    {
        get => _fadeIndex;
        set
        {
            if (_fadeIndex == value) return;
            _fadeIndex = value;
            OnPropertyChanged();
        }
    }
}
