/*
 * Shows one DALI gear signal for display: its id and name, plus the fields read from its
 * Dali2GearSig advance property. These are the short address, min/max level, fade rate and fade
 * time as display strings, and the colour-temperature limits when present.
 * ModuleDataDali2ViewModel creates these rows and reads the first one back when saving.
 */
using System;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Dali2;

public class GearVm : BaseViewModel
{
	private int _id;

	private string _name;

	private int _sa;

	private int _min;

	private int _max;

	private string _fadeRate;

	private string _fadeTime;

	private int _tcMin;

	private int _tcMax;

	/// <summary>
	/// Starts as Collapsed, so the colour-temperature fields stay hidden unless the constructor
	/// finds a RecordGearTc.
	/// </summary>
	private Visibility _tcVisibility = Visibility.Collapsed;

	public int Id
	{
		get
		{
			return _id;
		}
		set
		{
			if (_id != value)
			{
				_id = value;
				OnPropertyChanged("Id");
			}
		}
	}

	public string Name
	{
		get
		{
			return _name;
		}
		set
		{
			if (!string.Equals(_name, value, StringComparison.Ordinal))
			{
				_name = value;
				OnPropertyChanged("Name");
			}
		}
	}

	public int Sa
	{
		get
		{
			return _sa;
		}
		set
		{
			if (_sa != value)
			{
				_sa = value;
				OnPropertyChanged("Sa");
			}
		}
	}

	public int Min
	{
		get
		{
			return _min;
		}
		set
		{
			if (_min != value)
			{
				_min = value;
				OnPropertyChanged("Min");
			}
		}
	}

	public int Max
	{
		get
		{
			return _max;
		}
		set
		{
			if (_max != value)
			{
				_max = value;
				OnPropertyChanged("Max");
			}
		}
	}

	public string FadeRate
	{
		get
		{
			return _fadeRate;
		}
		set
		{
			if (!string.Equals(_fadeRate, value, StringComparison.Ordinal))
			{
				_fadeRate = value;
				OnPropertyChanged("FadeRate");
			}
		}
	}

	public string FadeTime
	{
		get
		{
			return _fadeTime;
		}
		set
		{
			if (!string.Equals(_fadeTime, value, StringComparison.Ordinal))
			{
				_fadeTime = value;
				OnPropertyChanged("FadeTime");
			}
		}
	}

	public int TcMin
	{
		get
		{
			return _tcMin;
		}
		set
		{
			if (_tcMin != value)
			{
				_tcMin = value;
				OnPropertyChanged("TcMin");
			}
		}
	}

	public int TcMax
	{
		get
		{
			return _tcMax;
		}
		set
		{
			if (_tcMax != value)
			{
				_tcMax = value;
				OnPropertyChanged("TcMax");
			}
		}
	}

	public Visibility TcVisibility
	{
		get
		{
			return _tcVisibility;
		}
		set
		{
			if (_tcVisibility != value)
			{
				_tcVisibility = value;
				OnPropertyChanged("TcVisibility");
			}
		}
	}

	public GearVm(ISignal sig)
	{
		// sig must not be null. Id and Name are always set, even when the advance property is not
		// a Dali2GearSig.
		Id = sig.UId;
		Name = sig.Name;
		// Without a Dali2GearSig, every other field keeps its default: 0, null, or Collapsed.
		if (!(sig.GetSignalAdvanceProperty() is Dali2GearSig dali2GearSig))
		{
			return;
		}
		Sa = dali2GearSig.DaliSa.Value;
		Min = dali2GearSig.Gear.Record.Min;
		Max = dali2GearSig.Gear.Record.Max;
		// Fade values are stored as the strings that DaliSettings maps them to.
		// ModuleDataDali2ViewModel.Save turns them back into numbers with GetFadeRateFromString
		// and GetFadeTimeFromString.
		FadeRate = DaliSettings.GetMapFadeRate(dali2GearSig.Gear.Record.FadeRate);
		FadeTime = DaliSettings.GetMapFadeTime(dali2GearSig.Gear.Record.FadeTime);
		// Gear without a RecordGearTc leaves TcMin and TcMax at 0. Save then writes those zeros to
		// the module info.
		if (dali2GearSig.Gear.Record is RecordGearTc recordGearTc)
		{
			TcMin = recordGearTc.TcMin;
			TcMax = recordGearTc.TcMax;
			TcVisibility = Visibility.Visible;
		}
	}
}
