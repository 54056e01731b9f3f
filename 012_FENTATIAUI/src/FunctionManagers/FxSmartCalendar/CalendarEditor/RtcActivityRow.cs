/*
 * Row view model for the calendar's activity tree. A parent row wraps one schedule Activity in an
 * RtcViewModel and takes its index as RowId. A child row stands for one function called by an
 * activity; its RowId joins the parent's RowId and the function UId, and its RowParId points to
 * the parent. A child gets its command at construction and immediately has CalendarHelper build
 * its action panel. Checking a row makes the editor recount the checked rows.
 */
using System.Windows;
using System.Windows.Media;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.Rtc;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Controls.Rtc;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor;

public class RtcActivityRow : BaseViewModel
{
	/// <summary>
	/// The command as stored; CalendarHelper.GetAction returns it only when ActionPanel is null.
	/// </summary>
	private BaseAction _cmdBase;

	private int _index;

	private string _rowId;

	/// <summary>
	/// On a parent row this equals its own RowId; on a child row it is the parent's RowId.
	/// </summary>
	private string _rowParId;

	private bool _isEnabled;

	private bool _isParent;

	private bool _isChild;

	private bool _isChecked;

	private int _isCopied;

	private int _isHighlighted;

	private string _description;

	private FnBase _function;

	private int _id;

	private string _name;

	private string _path;

	private ImageSource _imagePath;

	private string _isExpanded;

	private Visibility _visibilityParent;

	private Visibility _visibilityChild;

	/// <summary>
	/// Set on child rows by CalendarHelper.LoadCommand; PasteCommand copies into it, and GetAction
	/// saves it to get the command back.
	/// </summary>
	private ActionPanelViewModel _actionPanel;

	private RtcViewModel _rtc;

	private CalendarEditorViewModel _vm;

	public BaseAction CmdBase
	{
		get
		{
			return _cmdBase;
		}
		set
		{
			if (!object.Equals(_cmdBase, value))
			{
				_cmdBase = value;
				OnPropertyChanged("CmdBase");
			}
		}
	}

	public int Index
	{
		get
		{
			return _index;
		}
		set
		{
			if (_index != value)
			{
				_index = value;
				OnPropertyChanged("Index");
			}
		}
	}

	public string RowId
	{
		get
		{
			return _rowId;
		}
		set
		{
			if (!string.Equals(_rowId, value))
			{
				_rowId = value;
				OnPropertyChanged("RowId");
			}
		}
	}

	public string RowParId
	{
		get
		{
			return _rowParId;
		}
		set
		{
			if (!string.Equals(_rowParId, value))
			{
				_rowParId = value;
				OnPropertyChanged("RowParId");
			}
		}
	}

	public bool IsEnabled
	{
		get
		{
			return _isEnabled;
		}
		set
		{
			if (_isEnabled != value)
			{
				_isEnabled = value;
				OnPropertyChanged("IsEnabled");
			}
		}
	}

	public bool IsParent
	{
		get
		{
			return _isParent;
		}
		set
		{
			if (_isParent != value)
			{
				_isParent = value;
				OnPropertyChanged("IsParent");
			}
		}
	}

	public bool IsChild
	{
		get
		{
			return _isChild;
		}
		set
		{
			if (_isChild != value)
			{
				_isChild = value;
				OnPropertyChanged("IsChild");
			}
		}
	}

	public bool IsChecked
	{
		get
		{
			return _isChecked;
		}
		set
		{
			if (_isChecked != value)
			{
				_isChecked = value;
				OnPropertyChanged("IsChecked");
				// Each real change asks the editor to recount the checked rows. No constructor
				// sets IsChecked, so building a row never calls back into the editor.
				_vm.UpdateRtcRowsChecked();
			}
		}
	}

	public int IsCopied
	{
		get
		{
			return _isCopied;
		}
		set
		{
			if (_isCopied != value)
			{
				_isCopied = value;
				OnPropertyChanged("IsCopied");
			}
		}
	}

	public int IsHighlighted
	{
		get
		{
			return _isHighlighted;
		}
		set
		{
			if (_isHighlighted != value)
			{
				_isHighlighted = value;
				OnPropertyChanged("IsHighlighted");
			}
		}
	}

	public string Description
	{
		get
		{
			return _description;
		}
		set
		{
			if (!string.Equals(_description, value))
			{
				_description = value;
				OnPropertyChanged("Description");
			}
		}
	}

	public FnBase Function
	{
		get
		{
			return _function;
		}
		set
		{
			if (!object.Equals(_function, value))
			{
				_function = value;
				OnPropertyChanged("Function");
			}
		}
	}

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
			if (!string.Equals(_name, value))
			{
				_name = value;
				OnPropertyChanged("Name");
			}
		}
	}

	public string Path
	{
		get
		{
			return _path;
		}
		set
		{
			if (!string.Equals(_path, value))
			{
				_path = value;
				OnPropertyChanged("Path");
			}
		}
	}

	public ImageSource ImagePath
	{
		get
		{
			return _imagePath;
		}
		set
		{
			if (!object.Equals(_imagePath, value))
			{
				_imagePath = value;
				OnPropertyChanged("ImagePath");
			}
		}
	}

	public string IsExpanded
	{
		get
		{
			return _isExpanded;
		}
		set
		{
			if (!string.Equals(_isExpanded, value))
			{
				_isExpanded = value;
				OnPropertyChanged("IsExpanded");
			}
		}
	}

	public Visibility VisibilityParent
	{
		get
		{
			return _visibilityParent;
		}
		set
		{
			if (_visibilityParent != value)
			{
				_visibilityParent = value;
				OnPropertyChanged("VisibilityParent");
			}
		}
	}

	public Visibility VisibilityChild
	{
		get
		{
			return _visibilityChild;
		}
		set
		{
			if (_visibilityChild != value)
			{
				_visibilityChild = value;
				OnPropertyChanged("VisibilityChild");
			}
		}
	}

	public ActionPanelViewModel ActionPanel
	{
		get
		{
			return _actionPanel;
		}
		set
		{
			if (!object.Equals(_actionPanel, value))
			{
				_actionPanel = value;
				OnPropertyChanged("ActionPanel");
			}
		}
	}

	public RtcViewModel Rtc
	{
		get
		{
			return _rtc;
		}
		set
		{
			if (!object.Equals(_rtc, value))
			{
				_rtc = value;
				OnPropertyChanged("Rtc");
			}
		}
	}

	public RtcActivityRow(Activity act, int index, CalendarEditorViewModel vm)
	{
		_vm = vm;
		Description = act.Description;
		IsEnabled = act.Enable;
		Rtc = new RtcViewModel(act);
		// Parent rows have no function, so they get Id -1 instead of a UId.
		Id = -1;
		Index = index;
		IsParent = true;
		IsChild = false;
		// For example, index 3 gives RowId "3" and RowParId "3". RowId is derived only here, so a
		// later change to Index does not update it.
		RowId = Index.ToString();
		RowParId = RowId;
		VisibilityParent = Visibility.Visible;
		VisibilityChild = Visibility.Collapsed;
		// Parent rows start collapsed.
		IsExpanded = "False";
	}

	public RtcActivityRow(int index, CalendarEditorViewModel vm)
	{
		_vm = vm;
		Description = string.Empty;
		IsEnabled = true;
		// A new row gets a fresh Activity so that it has an Rtc editor from the start, just like a
		// row loaded from an existing activity.
		Activity act = new Activity(-1, false, 0, 0, 0, 0, "", null);
		Rtc = new RtcViewModel(act);
		Id = -1;
		Index = index;
		IsParent = true;
		IsChild = false;
		RowId = Index.ToString();
		RowParId = RowId;
		VisibilityParent = Visibility.Visible;
		VisibilityChild = Visibility.Collapsed;
		IsExpanded = "False";
	}

	public RtcActivityRow(string rowParId, FnBase fun, BaseAction act, CalendarEditorViewModel vm)
	{
		_vm = vm;
		Function = fun;
		// The function must not be null; the constructor dereferences it at once to read UId,
		// name, path and icon.
		Id = Function.RawFunction.UId;
		IsParent = false;
		IsChild = true;
		// For example, parent "3" with a function whose UId is 42 gives RowId "3.42" and RowParId
		// "3".
		RowId = rowParId + "." + Function.RawFunction.UId;
		RowParId = rowParId;
		Name = Function.RawFunction.Name;
		Path = Function.RawFunction.Path;
		ImagePath = ObjectTypeManager.Instance.GetIconPath(Function.RawFunction);
		VisibilityParent = Visibility.Collapsed;
		VisibilityChild = Visibility.Visible;
		// Child rows get an RtcViewModel built without an activity; only parent rows have one
		// built from an Activity.
		Rtc = new RtcViewModel();
		// CmdBase has to be set before LoadCommand runs, because LoadCommand reads it along with
		// Function to build the panel. If the editor view model is null, no panel is built.
		CmdBase = act;
		CalendarHelper.LoadCommand(this, _vm);
	}
}
