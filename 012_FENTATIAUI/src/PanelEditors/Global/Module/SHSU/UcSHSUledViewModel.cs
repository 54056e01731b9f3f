/*
 * Holds two integer settings, GYset and YRset, for a ShsuLed option. It loads them from the
 * option's current values (OnUndo) or defaults (OnDefault), copies them from another panel's view
 * model of the same type, and writes both back on OnSave. Load, default and save do nothing until
 * OnLoad has cast Option to ShsuLed.
 */
using System.Windows.Controls;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.SHSU;

namespace FENTATIA.UI.PanelEditors.Global.Module.SHSU;

public class UcSHSUledViewModel : GlobalPanelBaseSinViewModel
{
  private ShsuLed _opt;

  private int _gysetSet;
  private int _yrsetSet;

  protected override void OnLoad()
  {
    _opt = Option as ShsuLed;
  }

  protected override void OnUndo()
  {
    if (_opt == null)
      return;

    GYset = _opt.GYset.Value;
    YRset = _opt.YRset.Value;
  }

  protected override void OnDefault()
  {
    if (_opt == null)
      return;

    GYset = _opt.GYset.Default;
    YRset = _opt.YRset.Default;
  }

  /// <summary>
  /// Copying does not touch the option, so it works even before OnLoad.
  /// </summary>
  protected override void OnCopyFrom(IGlobalEditorPanel gp)
  {
    if (gp.GetViewModel() is not UcSHSUledViewModel v)
      return;

    GYset = v.GYset;
    YRset = v.YRset;
  }

  protected override void OnSave()
  {
    if (_opt == null)
      return;

    _opt.GYset.Value = GYset;
    _opt.YRset.Value = YRset;
  }

  /// <summary>
  /// No range check is applied, and a notification is raised only on change.
  /// </summary>
  public int GYset
  {
    get => _gysetSet;
    set
    {
      if (_gysetSet == value)
        return;

      _gysetSet = value;
      OnPropertyChanged(nameof(GYset));
    }
  }

  public int YRset
  {
    get => _yrsetSet;
    set
    {
      if (_yrsetSet == value)
        return;

      _yrsetSet = value;
      OnPropertyChanged(nameof(YRset));
    }
  }
}
