/*
 * Lists DALI gear rows, filled from either a gear group or a single signal. It saves the first
 * row's levels, fade settings and colour-temperature limits into a smart light function's module
 * info.
 */
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Dali2;

public class ModuleDataDali2ViewModel : BaseViewModel
{
	private AsyncObservableCollection<GearVm> _gears;

	protected FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

	public AsyncObservableCollection<GearVm> Gears
	{
		get
		{
			return _gears;
		}
		set
		{
			if (!object.Equals(_gears, value))
			{
				_gears = value;
				OnPropertyChanged("Gears");
			}
		}
	}

	/// <summary>
	/// The fun argument is not used. The list starts empty until one of the Load methods runs.
	/// </summary>
	public ModuleDataDali2ViewModel(FnSmartLight fun)
	{
		Gears = new AsyncObservableCollection<GearVm>();
	}

	public void Save(FnSmartLight fun)
	{
		if (fun == null)
		{
			return;
		}
		// Only the first gear is saved. When the list is empty, fixed defaults are written
		// instead.
		GearVm gearVm = Gears.FirstOrDefault();
		if (gearVm == null)
		{
			fun.ModuleInfo.DaliMin.Value = 1;
			fun.ModuleInfo.DaliMax.Value = 254;
			fun.ModuleInfo.AdjRate.Value = 7;
			fun.ModuleInfo.AdjTime.Value = 7;
			fun.ModuleInfo.TcMin.Value = 100;
			fun.ModuleInfo.TcMax.Value = 200;
			return;
		}
		fun.ModuleInfo.DaliMin.Value = gearVm.Min;
		fun.ModuleInfo.DaliMax.Value = gearVm.Max;
		fun.ModuleInfo.AdjRate.Value = DaliSettings.GetFadeRateFromString(gearVm.FadeRate);
		fun.ModuleInfo.AdjTime.Value = DaliSettings.GetFadeTimeFromString(gearVm.FadeTime);
		fun.ModuleInfo.TcMin.Value = gearVm.TcMin;
		fun.ModuleInfo.TcMax.Value = gearVm.TcMax;
	}

	public void LoadFromGroup(Dali2GearGrp pg)
	{
		// A null group leaves the current list unchanged. Otherwise the list is replaced, and ids
		// that do not resolve to an ISignal are skipped.
		if (pg == null)
		{
			return;
		}
		Gears.Clear();
		foreach (int Id in pg.Signals.Ids)
		{
			ISignal iSig = Project.GetSignal(Id) as ISignal;
			if (iSig != null)
			{
				Gears.Add(new GearVm(iSig));
			}
		}
	}

	public void LoadFromSignal(ISignal s)
	{
		// Replaces the list with exactly one gear, so Save will use this signal.
		Gears.Clear();
		Gears.Add(new GearVm(s));
	}
}
