/*
 * Drives a fly-out panel for adding free control-gear addresses offline to a GearViewModel.
 * Opening the panel fills Rows with one GearVm for each index from 0 to 63 that the parent does
 * not already use. Each GearVm calls back into AddGearVm.UpdateMsg when its selection changes, so
 * the message and the buttons follow the selection. The panel's commands either select a range of
 * rows or add the selected rows and close the panel. Closing the panel clears Rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.Common;
using FENTATIA.UI.Common;
using FENTATIA.UI.ModuleManager.Dali2.Gears;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.FlyOut.AddGear
{
  public partial class AddGearUc : UserControl
  {
    public AddGearUc()
    {
      InitializeComponent();
    }
  }

  public class AddGearVm : FlyOutBaseViewModel
  {
    /// <summary>
    /// Parent list: its ProjectRows decide which indices are offered, and its AddOffLine receives
    /// each chosen gear.
    /// </summary>
    private GearViewModel _vm;

    #region Property - Rows

    private AsyncObservableCollection<GearVm> _rows;

    public AsyncObservableCollection<GearVm> Rows
    {
      get { return _rows; }
      set
      {
        if (Equals(_rows, value)) return;
        _rows = value;
        OnPropertyChanged(nameof(Rows));
      }
    }

    #endregion

    #region Property - ValFrom

    /// <summary>
    /// ValFrom and ValTo are inclusive bounds for SelectFromTo and are compared with GearVm.Index0.
    /// The defaults 0 and 63 cover every index built in OnOpenPanel.
    /// </summary>
    private Int32 _valFrom = 0;

    public Int32 ValFrom
    {
      get { return _valFrom; }
      set
      {
        if (_valFrom == value) return;
        _valFrom = value;
        OnPropertyChanged(nameof(ValFrom));
      }
    }

    #endregion

    #region Property - ValTo

    private Int32 _valTo = 63;

    public Int32 ValTo
    {
      get { return _valTo; }
      set
      {
        if (_valTo == value) return;
        _valTo = value;
        OnPropertyChanged(nameof(ValTo));
      }
    }

    #endregion

    #region Property - SelectFromToVisibility

    private Visibility _selectFromToVisibility = Visibility.Collapsed;

    public Visibility SelectFromToVisibility
    {
      get { return _selectFromToVisibility; }
      set
      {
        if (_selectFromToVisibility == value) return;
        _selectFromToVisibility = value;
        OnPropertyChanged(nameof(SelectFromToVisibility));
      }
    }

    #endregion

    public AddGearVm(GearViewModel vm)
    {
      _vm = vm;

      Type = "AddControlGear";
      Name = Keys.Dali2.FlyOut.AddGear.Title;
      Msg = Keys.Dali2.FlyOut.AddGear.Msg;
      FlyOutCmdText = Keys.Dali2.FlyOut.AddGear.Cmd;
      FlyOutCmdParameter = "Add";

      Rows = new AsyncObservableCollection<GearVm>();
    }

    protected override void OnOpenPanel()
    {
      // Returns early unless the panel is open, so a call while it is closed leaves Rows as it is.
      if (IsOpen == false) return;

      this.FlyOutCmdVisibility = Visibility.Visible;

      this.Rows.Clear();
      // Indices already in the project are skipped. For example, with indices 0 and 5 present,
      // Rows gets 62 entries: 1 to 4 and 6 to 63.
      var items = _vm.ProjectRows.Select(o => o.Index).ToList();
      for (var i = 0; i < 64; i++)
      {
        if (items.All(o => o != i)) this.Rows.Add(new GearVm(i, this));
      }

      // New rows start unselected, so UpdateMsg hides the add button until a row is picked.
      UpdateMsg();
    }

    protected override void OnClosePanel()
    {
      this.Rows.Clear();
    }

    protected override void OnPanelCmdExecute(String cmd)
    {
      if (String.IsNullOrEmpty(cmd)) return;

      switch (cmd)
      {
        case "SelectFromTo":
          // Indices that have no row, because they are already in the project, fall through the
          // null check. If ValFrom is greater than ValTo, nothing is selected.
          for (var i = ValFrom; i <= ValTo; i++)
          {
            var row = this.Rows.FirstOrDefault(o => o.Index0 == i);
            if (row != null) row.Selected = true;
          }
          break;
        case "Add":
          // ToList takes a snapshot, so rows can be removed from Rows inside the loop.
          foreach (var row in this.Rows.Where(o => o.Selected).ToList())
          {
            _vm.AddOffLine(row.Index0, row.Name);
            this.Rows.Remove(row);
          }
          UpdateMsg();
          this.IsOpen = false;
          break;
      }
    }

    /// <summary>
    /// Public because each GearVm calls it on every selection change. It switches to the MsgNoAny
    /// text once no free index is left. It shows the add button only while some row is selected,
    /// and the range selector only while some row is unselected.
    /// </summary>
    public void UpdateMsg()
    {
      this.Msg = this.Rows.Any() ? Keys.Dali2.FlyOut.AddGear.Msg : Keys.Dali2.FlyOut.AddGear.MsgNoAny;
      this.FlyOutCmdVisibility = this.Rows.Any(o => o.Selected) ? Visibility.Visible : Visibility.Collapsed;
      this.SelectFromToVisibility = this.Rows.Any(o => o.Selected == false) ? Visibility.Visible : Visibility.Collapsed;
    }
  }

  public class GearVm : FENTATIA.UI.Controls.BaseViewModel
  {
    private AddGearVm _vm;
    private Boolean _selected;

    public Boolean Selected
    {
      get { return _selected; }
      set
      {
        if (_selected != value)
        {
          _selected = value;
          OnPropertyChanged(nameof(Selected));
          _vm.UpdateMsg();
        }
      }
    }

    #region Property - Index0

    private Int32 _index0;

    public Int32 Index0
    {
      get { return _index0; }
      set
      {
        if (_index0 == value) return;
        _index0 = value;
        OnPropertyChanged(nameof(Index0));
      }
    }

    #endregion

    #region Property - Name

    private String _name;

    public String Name
    {
      get { return _name; }
      set
      {
        if (Equals(_name, value)) return;
        _name = value;
        OnPropertyChanged(nameof(Name));
      }
    }

    #endregion

    public GearVm(Int32 index, AddGearVm vm)
    {
      _vm = vm;

      this.Index0 = index;
      // Builds the label that is passed to AddOffLine from the zero-based index; for example,
      // index 7 gives "Control gear 7".
      this.Name = $"Control gear {Index0}";
    }
  }
}
