/*
 * Represents one checkbox of a bitmask group selection tied to a FieldRow. Mask is the bit it
 * controls, SetGroups checks it from a group value, and every check change is reported back to the
 * row. UpdateChanged compares that bit in a current and an original value to show a modified icon,
 * while HideChanged clears both indicators.
 */
using System;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Localization;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DaliT8.Components.GroupCheck;

public class GroupCheckViewModel : BaseViewModel
{
	private FieldRow _vm;

	private int _bit;

	private bool _checked;

	private Visibility _dataVisibility = Visibility.Collapsed;

	private Visibility _changedVisibility = Visibility.Hidden;

	private ImageSource _changedIcon;

	private string _notWrite = Localization.Keys.ModuleManager.DaliT8.Msg.NotWrite.Localize(null);

	protected IObjectTypeManager ObjManager => ObjectTypeManager.Instance;

	public int Mask
	{
		get
		{
			return _bit;
		}
		internal set
		{
			if (_bit != value)
			{
				_bit = value;
				OnPropertyChanged("Mask");
			}
		}
	}

	public bool Checked
	{
		get
		{
			return _checked;
		}
		set
		{
			if (_checked != value)
			{
				_checked = value;
				OnPropertyChanged("Checked");
				// Runs after the change is published, including when SetGroups changes Checked, so
				// the row also sees programmatic updates.
				_vm.GroupChenged(this);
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

	public Visibility ChangedVisibility
	{
		get
		{
			return _changedVisibility;
		}
		set
		{
			if (_changedVisibility != value)
			{
				_changedVisibility = value;
				OnPropertyChanged("ChangedVisibility");
			}
		}
	}

	public ImageSource ChangedIcon
	{
		get
		{
			return _changedIcon;
		}
		set
		{
			if (!object.Equals(_changedIcon, value))
			{
				_changedIcon = value;
				OnPropertyChanged("ChangedIcon");
			}
		}
	}

	public string NotWrite
	{
		get
		{
			return _notWrite;
		}
		set
		{
			if (!string.Equals(_notWrite, value, StringComparison.Ordinal))
			{
				_notWrite = value;
				OnPropertyChanged("NotWrite");
			}
		}
	}

	/// <summary>
	/// The row is stored before anything else because the Checked setter calls into it.
	/// </summary>
	public GroupCheckViewModel(int mask, FieldRow vm)
	{
		_vm = vm;
		Mask = mask;
		ChangedIcon = ObjManager.LoadImage("ModuleManager/Dali/Modified.svg");
	}

	public void HideChanged()
	{
		ChangedVisibility = Visibility.Hidden;
		DataVisibility = Visibility.Collapsed;
	}

	public void SetGroups(int g)
	{
		// For example Mask 4 with g 6 (binary 110) checks the box; g 3 unchecks it.
		Checked = (g & Mask) != 0;
	}

	public void UpdateChanged(int g, int o, Visibility dataVisibility)
	{
		DataVisibility = dataVisibility;
		int num = g & Mask;
		// Shows the modified icon only when this bit differs between g and o, e.g. Mask 2, g 3, o
		// 1 gives Visible.
		ChangedVisibility = ((num != (o & Mask)) ? Visibility.Visible : Visibility.Hidden);
	}
}
