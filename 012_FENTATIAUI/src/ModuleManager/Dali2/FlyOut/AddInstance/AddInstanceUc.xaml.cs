/*
 * Drives a fly-out panel for adding input-device instances offline to one device in a
 * DeviceViewModel. Opening the panel finds the target device: either the parent's current row, or
 * the device above it when the current row is an instance. It then lists each instance index from
 * 0 to 31 that the device does not yet have. Every InstanceVm reports selection changes back
 * through UpdateMsg. The add command sends each selected index, with its type and name, to
 * AddOffLineInstance under the device address captured at open time. If no device can be found,
 * the panel shows a message and hides both actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.Common;
using FENTATIA.UI.Common;
using FENTATIA.UI.ModuleManager.Dali2.Devices;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.FlyOut.AddInstance
{
  public partial class AddInstanceUc : UserControl
  {
    public AddInstanceUc()
    {
      InitializeComponent();
    }
  }

  public class AddInstanceVm : FlyOutBaseViewModel
  {
    /// <summary>
    /// Parent list: it supplies RowCurrent and Rows for finding the device and its existing
    /// instances, and it receives the added instances.
    /// </summary>
    private DeviceViewModel _vm;

    #region Property - Rows

    private AsyncObservableCollection<InstanceVm> _rows;

    public AsyncObservableCollection<InstanceVm> Rows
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
    /// ValFrom and ValTo are inclusive bounds for SelectFromTo and are compared with
    /// InstanceVm.Index0. The default range 0 to 31 matches the indices built in OnOpenPanel.
    /// </summary>
    private Int32 _valFrom;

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

    private Int32 _valTo = 31;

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

    #region Property - ValToMax

    private Int32 _valToMax = 31;

    public Int32 ValToMax
    {
      get { return _valToMax; }
      set
      {
        if (_valToMax == value) return;
        _valToMax = value;
        OnPropertyChanged(nameof(ValToMax));
      }
    }

    #endregion

    #region Property - DaliSa

    /// <summary>
    /// Address of the target device. It is copied from the device's ProjectSa when the panel opens
    /// and is sent with every added instance.
    /// </summary>
    private Int32 _daliSa;

    public Int32 DaliSa
    {
      get { return _daliSa; }
      set
      {
        if (_daliSa == value) return;
        _daliSa = value;
        OnPropertyChanged(nameof(DaliSa));
      }
    }

    #endregion

    #region Property - Types

    /// <summary>
    /// Instance-type choices keyed 0 to 4. A new InstanceVm starts with Typ 0, the first entry.
    /// </summary>
    private IDictionary<Int32, String> _types;

    public IDictionary<Int32, String> Types
    {
      get { return _types; }
      set
      {
        if (Equals(_types, value)) return;
        _types = value;
        OnPropertyChanged(nameof(Types));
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

    #region Property - RowCurrent

    private InstanceVm _rowCurrent;

    public InstanceVm RowCurrent
    {
      get { return _rowCurrent; }
      set
      {
        if (ReferenceEquals(_rowCurrent, value)) return;
        _rowCurrent = value;
        OnPropertyChanged(nameof(RowCurrent));
      }
    }

    #endregion

    public AddInstanceVm(DeviceViewModel vm)
    {
      _vm = vm;

      Type = "AddInstance";
      Name = Keys.Dali2.FlyOut.AddInstance.Title;
      Msg = Keys.Dali2.FlyOut.AddInstance.Msg;
      FlyOutCmdText = Keys.Dali2.FlyOut.AddInstance.Cmd;
      FlyOutCmdParameter = "Add";

      Rows = new AsyncObservableCollection<InstanceVm>();
      Types = new Dictionary<Int32, String>
      {
        {0, Keys.Dali2.Instance.Name.GenericInput},
        {1, Keys.Dali2.Instance.Name.PushButtonInput},
        {2, Keys.Dali2.Instance.Name.AbsoluteInput},
        {3, Keys.Dali2.Instance.Name.OccupancySensor},
        {4, Keys.Dali2.Instance.Name.LightSensor},
      };
    }

    protected override void OnOpenPanel()
    {
      // Returns early unless the panel is open. Rows is cleared before the device checks, so a
      // failed lookup leaves an empty list.
      if (IsOpen == false) return;

      this.Rows.Clear();
      // With no current row there is no device to attach instances to, so the panel shows
      // MsgNoDevice and hides both the range selector and the add button.
      if (_vm.RowCurrent == null)
      {
        this.Msg = Keys.Dali2.FlyOut.AddInstance.MsgNoDevice;
        this.SelectFromToVisibility = Visibility.Collapsed;
        this.FlyOutCmdVisibility = Visibility.Collapsed;
        return;
      }

      var rowDev = _vm.RowCurrent;
      // A non-device row is an instance. Its parent is found by matching the row's RowKeyPar to a
      // device's RowKey. If no such device exists, the panel behaves as if nothing were selected.
      if (_vm.RowCurrent.IsDevice == false)
      {
        rowDev = _vm.Rows.FirstOrDefault(o => o.IsDevice && o.RowKey == _vm.RowCurrent.RowKeyPar);
        if (rowDev == null)
        {
          this.Msg = Keys.Dali2.FlyOut.AddInstance.MsgNoDevice;
          this.SelectFromToVisibility = Visibility.Collapsed;
          this.FlyOutCmdVisibility = Visibility.Collapsed;
          return;
        }
      }

      this.DaliSa = rowDev.ProjectSa;
      // Used indices are the ProjectIndex values of this device's child rows. For example, with
      // children 0 and 1, Rows holds indices 2 to 31.
      var items = _vm.Rows.Where(o => o.IsDevice == false && o.RowKeyPar == rowDev.RowKey).Select(o => o.ProjectIndex).ToList();
      for (var i = 0; i < 32; i++)
      {
        if (items.All(o => o != i)) this.Rows.Add(new InstanceVm(i, this));
      }

      // New rows start unselected, so this hides the add button until a row is picked.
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
          // Indices that have no row are skipped. If ValFrom is greater than ValTo, nothing is
          // selected, and each newly selected row triggers UpdateMsg.
          for (var i = ValFrom; i <= ValTo; i++)
          {
            var row = this.Rows.FirstOrDefault(o => o.Index0 == i);
            if (row != null) row.Selected = true;
          }
          break;
        case "Add":
          // The snapshot from ToList allows removal from Rows during the loop.
          foreach (var row in this.Rows.Where(o => o.Selected).ToList())
          {
            // Uses the DaliSa captured at open time, so every selected instance goes to that same
            // device even if the parent's current row has changed since.
            _vm.AddOffLineInstance(this.DaliSa, row.Index0, row.Typ, row.Name);
            this.Rows.Remove(row);
          }
          UpdateMsg();
          this.IsOpen = false;
          break;
      }
    }

    /// <summary>
    /// Called by every InstanceVm on a selection change. It picks MsgNoAny when no free index is
    /// left. It shows the add button while some row is selected, and the range selector while some
    /// row is unselected.
    /// </summary>
    public void UpdateMsg()
    {
      this.Msg = this.Rows.Any() ? Keys.Dali2.FlyOut.AddInstance.Msg : Keys.Dali2.FlyOut.AddInstance.MsgNoAny;
      this.FlyOutCmdVisibility = this.Rows.Any(o => o.Selected) ? Visibility.Visible : Visibility.Collapsed;
      this.SelectFromToVisibility = this.Rows.Any(o => o.Selected == false) ? Visibility.Visible : Visibility.Collapsed;
    }
  }

  public class InstanceVm : FENTATIA.UI.Controls.BaseViewModel
  {
    private AddInstanceVm _vm;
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

    /// <summary>
    /// Index0 and Name are fixed at construction, while Typ can still be changed on each row before
    /// adding.
    /// </summary>
    public Int32 Index0 { get; }

    #region Property - Typ

    private Int32 _typ;

    public Int32 Typ
    {
      get { return _typ; }
      set
      {
        if (_typ == value) return;
        _typ = value;
        OnPropertyChanged(nameof(Typ));
      }
    }

    #endregion

    public String Name { get; }

    public InstanceVm(Int32 index, AddInstanceVm vm)
    {
      _vm = vm;

      this.Index0 = index;
      // The name comes from the zero-based index; for example, index 4 gives "Device Instance 4".
      this.Name = $"Device Instance {Index0}";
      this.Typ = 0;
    }
  }
}
