/*
 * Holds an integer asset's range, value and label for a min/max control, with the value kept
 * inside the range.
 */
using System;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Components;

public class MinMaxViewModel : BaseViewModel
{
	private int _val;

	private int _min;

	private int _max;

	private string _txt;

	public int Val
	{
		get
		{
			return _val;
		}
		set
		{
			if (_val != value)
			{
				_val = value;
				OnPropertyChanged("Val");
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

	public string Txt
	{
		get
		{
			return _txt;
		}
		set
		{
			if (!string.Equals(_txt, value, StringComparison.Ordinal))
			{
				_txt = value;
				OnPropertyChanged("Txt");
			}
		}
	}

	public MinMaxViewModel(IAsset asset)
	{
		// Assets that are not AssetInt leave every value at 0 and Txt at null.
		if (asset is AssetInt assetInt)
		{
			Min = assetInt.Min;
			Max = assetInt.Max;
			Val = assetInt.Value;
			Txt = assetInt.GetLabelWithUnit();
			// The value is clamped into range: with Min 0, Max 100 and a value of 150, Val becomes
			// 100. If Min is greater than Max, the second check wins. With Min 10, Max 5 and a
			// value of 2, Val goes to 10 and then to 5.
			if (Val < Min)
			{
				Val = Min;
			}
			if (Val > Max)
			{
				Val = Max;
			}
		}
	}
}
