/*
 * Drives a fly-out panel for adding unused groups offline to a GroupViewModel. Opening the panel
 * builds one GroupVm for each group slot from 0 to 15 that is missing from the parent's Rows. Each
 * GroupVm carries a zero-based Index0 and a one-based Index1. Range selection and the displayed
 * name use Index1, while AddOffLine receives Index0. Each row calls back into AddGroupVm.UpdateMsg
 * when its selection changes. Adding removes the chosen rows and closes the panel, and closing
 * clears the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.Common;
using FENTATIA.UI.Common;
using FENTATIA.UI.ModuleManager.Dali2.Groups;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.FlyOut.AddGroup
{
  public partial class AddGroupUc : UserControl
  {
    public AddGroupUc()
    {
      InitializeComponent();
    }
  }

  public class AddGroupVm : FlyOutBaseViewModel
  {
    /// <summary>
    /// Parent list: its Rows' Index0 values mark which groups already exist, and its AddOffLine
    /// receives the new ones.
    /// </summary>
    private GroupViewModel _vm;

    #region Property - Rows

    private AsyncObservableCollection<GroupVm> _rows;

    public AsyncObservableCollection<GroupVm> Rows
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
    /// ValFrom and ValTo are inclusive one-based bounds for SelectFromTo and are compared with
    /// GroupVm.Index1. The defaults 1 and 16 span all sixteen slots.
    /// </summary>
    private Int32 _valFrom = 1;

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

    private Int32 _valTo = 16;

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

    public AddGroupVm(GroupViewModel vm)
    {
      _vm = vm;

      Type = "AddGroup";
      Name = Keys.Dali2.FlyOut.AddGroup.Title;
      Msg = Keys.Dali2.FlyOut.AddGroup.Msg;
      FlyOutCmdText = Keys.Dali2.FlyOut.AddGroup.Cmd;
      FlyOutCmdParameter = "Add";

      Rows = new AsyncObservableCollection<GroupVm>();
    }

    protected override void OnOpenPanel()
    {
      // Returns early unless the panel is open.
      if (IsOpen == false) return;

      this.FlyOutCmdVisibility = Visibility.Visible;

      this.Rows.Clear();
      // Existing groups are matched by their zero-based Index0. For example, if groups 0 and 3
      // exist, Rows holds 14 entries, named Group 2, 3 and 5 to 16.
      var items = _vm.Rows.Select(o => o.Index0).ToList();
      for (var i = 0; i < 16; i++)
      {
        if (items.All(o => o != i)) this.Rows.Add(new GroupVm(i, this));
      }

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
          // The range is one-based. ValFrom 3 and ValTo 5 select the rows whose Index1 is 3, 4 and
          // 5, which are Index0 2, 3 and 4. Numbers that have no row are skipped.
          for (var i = ValFrom; i <= ValTo; i++)
          {
            var row = this.Rows.FirstOrDefault(o => o.Index1 == i);
            if (row != null) row.Selected = true;
          }
          break;
        case "Add":
          // The snapshot from ToList lets rows be removed from Rows while the loop runs.
          foreach (var row in this.Rows.Where(o => o.Selected).ToList())
          {
            // Passes the zero-based Index0 together with the one-based name, so Group 1 is added
            // as index 0.
            _vm.AddOffLine(row.Index0, row.Name);
            this.Rows.Remove(row);
          }
          UpdateMsg();
          this.IsOpen = false;
          break;
      }
    }

    /// <summary>
    /// Called by every GroupVm on a selection change. Shows MsgNoAny when no slot is left, and
    /// keeps the add button visible only while something is selected. Keeps the range selector
    /// visible only while something is unselected.
    /// </summary>
    public void UpdateMsg()
    {
      this.Msg = this.Rows.Any() ? Keys.Dali2.FlyOut.AddGroup.Msg : Keys.Dali2.FlyOut.AddGroup.MsgNoAny;
      this.FlyOutCmdVisibility = this.Rows.Any(o => o.Selected) ? Visibility.Visible : Visibility.Collapsed;
      this.SelectFromToVisibility = this.Rows.Any(o => o.Selected == false) ? Visibility.Visible : Visibility.Collapsed;
    }
  }

  public class GroupVm : FENTATIA.UI.Controls.BaseViewModel
  {
    private AddGroupVm _vm;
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
          // Refreshes the owning panel's message and button visibility after each change. A range
          // selection therefore calls this once per newly selected row.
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

    #region Property - Index1

    private Int32 _index1;

    public Int32 Index1
    {
      get { return _index1; }
      set
      {
        if (_index1 == value) return;
        _index1 = value;
        OnPropertyChanged(nameof(Index1));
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

    public GroupVm(Int32 index, AddGroupVm vm)
    {
      _vm = vm;

      this.Index0 = index;
      // Index1 is one more than Index0 and drives both the name and range matching; for example,
      // index 0 becomes "Group 1".
      this.Index1 = Index0 + 1;
      this.Name = $"Group {Index1}";
    }
  }
}
