/*
 * View model for the module or group properties area of the main panel. Bind saves the previous
 * editor, then picks a global property editor for the selected row, and the area is shown only
 * while an editor exists. Reload, Unbind and UpdateLive forward to the current editor's view
 * model.
 */
using System.Windows;
using System;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager;
using FENTATIA.UI.PanelEditors.Global;

namespace FENTATIA.UI.MainPanel.DetailModule;

public class DetailModuleViewModel : BaseViewModel
{
  /// <summary>
  /// Main panel handed to every editor created in Bind.
  /// </summary>
  private readonly MainPanelViewModel _mpvm;

  private Visibility _Visibility = Visibility.Collapsed;

  private bool _IsEnable;

  private IGlobalEditorPanel _PanelEditorGlobal;

  private string _TitleProperties;

  public DetailModuleViewModel(MainPanelViewModel mpvm)
  {
    _mpvm = mpvm;
  }

  public Visibility Visibility
  {
    get
    {
      return _Visibility;
    }
    set
    {
      if (_Visibility == value)
        return;
      _Visibility = value;
      OnPropertyChanged("Visibility");
    }
  }

  public bool IsEnable
  {
    get
    {
      return _IsEnable;
    }
    set
    {
      if (_IsEnable == value)
        return;
      _IsEnable = value;
      OnPropertyChanged("IsEnable");
    }
  }

  /// <summary>
  /// The old editor is saved first, so its edits are kept even when the selection is cleared. A
  /// bound module is preferred over a bound group. With neither, the current editor is kept as it
  /// is.
  /// </summary>
  public void Bind(ItemRow row)
  {
    PanelEditorGlobal?.GetViewModel().Save(false);
    if (row == null)
    {
      PanelEditorGlobal = null;
      Visibility = Visibility.Collapsed;
      return;
    }

    if (row.BoundModule != null)
    {
      PanelEditorGlobal = GlobalPanelEditorHelper.GetEditor(row.BoundModule, row.BoundModule.GetGlobalProperty(), null, null, null, _mpvm);
      TitleProperties = Localization.Keys.Module.Properties.Title.Localize();
    }
    else if (row.BoundGroup != null)
    {
      PanelEditorGlobal = GlobalPanelEditorHelper.GetEditor(row.BoundGroup, row.BoundGroup.GetGroupProperty(), null, null, null, _mpvm);
      TitleProperties = Localization.Keys.Group.Properties.Title.Localize();
    }

    Visibility = ((PanelEditorGlobal != null) ? Visibility.Visible : Visibility.Collapsed);
    // IsEnable is only ever set to true here; nothing in this class clears it.
    IsEnable = true;
  }

  public void Reload()
  {
    PanelEditorGlobal?.GetViewModel().Reload();
    Visibility = ((PanelEditorGlobal != null) ? Visibility.Visible : Visibility.Collapsed);
  }

  /// <summary>
  /// Saves before dropping the editor, matching what Bind does with a null row.
  /// </summary>
  public void Unbind()
  {
    PanelEditorGlobal?.GetViewModel().Save(false);
    PanelEditorGlobal = null;
    Visibility = Visibility.Collapsed;
  }

  /// <summary>
  /// Has no effect when no editor is bound.
  /// </summary>
  public void UpdateLive(bool liveOn)
  {
    PanelEditorGlobal?.GetViewModel().UpdateLive(liveOn);
  }
  
  public IGlobalEditorPanel PanelEditorGlobal
  {
    get
    {
      return _PanelEditorGlobal;
    }
    set
    {
      if (object.Equals(_PanelEditorGlobal, value))
        return;
      _PanelEditorGlobal = value;
      OnPropertyChanged("PanelEditorGlobal");
    }
  }

  public string TitleProperties
  {
    get
    {
      return _TitleProperties;
    }
    set
    {
      if (string.Equals(_TitleProperties, value, StringComparison.Ordinal))
        return;
      _TitleProperties = value;
      OnPropertyChanged("TitleProperties");
    }
  }

  protected static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

  protected static OptionManager OptManager => OptionManager.Instance;
}
