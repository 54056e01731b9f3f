/*
 * Holds four diagnostic flags and their localized labels for binding. Reload splits an integer
 * into its low four bits, stores each as 0 or 1, and shows the data unless all four are set. Each
 * setter notifies only on a real change.
 */
using System;
using System.Windows;
using FENTATIA.UI.Controls;
using Diag = FENTATIA.Localization.Keys.ModuleManager.DaliT8.Diag;

namespace FENTATIA.UI.ModuleManager.DaliT8.Components.DiagStatus;

public class DiagStatusViewModel : BaseViewModel
{
	private int _r0;

	private int _r1;

	private int _r2;

	private int _r3;

	private string _r0Txt;

	private string _r1Txt;

	private string _r2Txt;

	private string _r3Txt;

	/// <summary>
	/// Starts collapsed, so nothing shows until Reload receives a value other than 15.
	/// </summary>
	private Visibility _dataVisibility = Visibility.Collapsed;

	public int R0
	{
		get
		{
			return _r0;
		}
		set
		{
			if (_r0 != value)
			{
				_r0 = value;
				OnPropertyChanged("R0");
			}
		}
	}

	public int R1
	{
		get
		{
			return _r1;
		}
		set
		{
			if (_r1 != value)
			{
				_r1 = value;
				OnPropertyChanged("R1");
			}
		}
	}

	public int R2
	{
		get
		{
			return _r2;
		}
		set
		{
			if (_r2 != value)
			{
				_r2 = value;
				OnPropertyChanged("R2");
			}
		}
	}

	public int R3
	{
		get
		{
			return _r3;
		}
		set
		{
			if (_r3 != value)
			{
				_r3 = value;
				OnPropertyChanged("R3");
			}
		}
	}

	public string R0Txt
	{
		get
		{
			return _r0Txt;
		}
		set
		{
			if (!string.Equals(_r0Txt, value, StringComparison.Ordinal))
			{
				_r0Txt = value;
				OnPropertyChanged("R0Txt");
			}
		}
	}

	public string R1Txt
	{
		get
		{
			return _r1Txt;
		}
		set
		{
			if (!string.Equals(_r1Txt, value, StringComparison.Ordinal))
			{
				_r1Txt = value;
				OnPropertyChanged("R1Txt");
			}
		}
	}

	public string R2Txt
	{
		get
		{
			return _r2Txt;
		}
		set
		{
			if (!string.Equals(_r2Txt, value, StringComparison.Ordinal))
			{
				_r2Txt = value;
				OnPropertyChanged("R2Txt");
			}
		}
	}

	public string R3Txt
	{
		get
		{
			return _r3Txt;
		}
		set
		{
			if (!string.Equals(_r3Txt, value, StringComparison.Ordinal))
			{
				_r3Txt = value;
				OnPropertyChanged("R3Txt");
			}
		}
	}

	public Visibility DataVisibility
	{
		get
		{
			return _dataVisibility;
		}
		set
		{
			if (_dataVisibility != value)
			{
				_dataVisibility = value;
				OnPropertyChanged("DataVisibility");
			}
		}
	}

	/// <summary>
	/// Labels are set once here; Reload changes only the flags and visibility.
	/// </summary>
	public DiagStatusViewModel()
	{
		R0Txt = (string)Diag.Bit0;
		R1Txt = (string)Diag.Bit1;
		R2Txt = (string)Diag.Bit2;
		R3Txt = (string)Diag.Bit3;
	}

	public void Reload(int diag)
	{
		// Only exactly 15 collapses the data; 31 also has bit 4 set and stays visible.
		DataVisibility = (diag != 15) ? Visibility.Visible : Visibility.Collapsed;
		// Each flag tests one bit, e.g. diag 5 (binary 0101) gives R0=1, R1=0, R2=1, R3=0; higher
		// bits are ignored.
		R0 = (((diag & 1) != 0) ? 1 : 0);
		R1 = (((diag & 2) != 0) ? 1 : 0);
		R2 = (((diag & 4) != 0) ? 1 : 0);
		R3 = (((diag & 8) != 0) ? 1 : 0);
	}
}
