/*
 * Row view model for the tree of functions the calendar can call. A row is either a header for an
 * object type, built from an ObjEnum, or a leaf for one IFunction. A header's Id and ObjectId are
 * both the negated type value. A leaf keeps its UId as Id and uses its negated ObjectType as
 * ObjectId, the same form a header uses. Checking a row asks the editor to recount the selection.
 * CountUsed drives the usage badge and clears a stale highlight.
 */
using System.Windows;
using System.Windows.Media;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor;

public class FunctionRow : BaseViewModel
{
	private CalendarEditorViewModel _vm;

	private ImageSource _imagePath;

	private IFunction _function;

	private int _id;

	private int _objectId;

	private string _name;

	private string _path;

	/// <summary>
	/// Kept as a string rather than a bool; both constructors set it to "true".
	/// </summary>
	private string _isExpanded;

	private Visibility _visibility;

	private bool _isChecked;

	private int _countUsed;

	private bool _highlighted;

	private Visibility _visibilityHighlighted;

	public IFunction Function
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

	public int ObjectId
	{
		get
		{
			return _objectId;
		}
		set
		{
			if (_objectId != value)
			{
				_objectId = value;
				OnPropertyChanged("ObjectId");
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

	public Visibility VidibilityFunction
	{
		get
		{
			return _visibility;
		}
		set
		{
			if (_visibility != value)
			{
				_visibility = value;
				OnPropertyChanged("VidibilityFunction");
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
				// Every real change, including one made in code, makes the editor recount the
				// selected functions. The constructors assign false, which equals the default, so
				// building a row never triggers the recount.
				_vm.UpdateAvailabelFunctionSelected();
			}
		}
	}

	public int CountUsed
	{
		get
		{
			return _countUsed;
		}
		set
		{
			if (_countUsed != value)
			{
				_countUsed = value;
				OnPropertyChanged("CountUsed");
				// For example, a count going from 0 to 2 shows the badge, and dropping back to 0
				// collapses it and clears Highlighted, so an unused row cannot stay highlighted. A
				// negative count collapses the badge but leaves Highlighted as it is.
				VidibilityHighlighted = ((_countUsed <= 0) ? Visibility.Collapsed : Visibility.Visible);
				if (Highlighted && _countUsed == 0)
				{
					Highlighted = false;
				}
			}
		}
	}

	public bool Highlighted
	{
		get
		{
			return _highlighted;
		}
		set
		{
			if (_highlighted != value)
			{
				_highlighted = value;
				OnPropertyChanged("Highlighted");
			}
		}
	}

	public Visibility VidibilityHighlighted
	{
		get
		{
			return _visibilityHighlighted;
		}
		set
		{
			if (_visibilityHighlighted != value)
			{
				_visibilityHighlighted = value;
				OnPropertyChanged("VidibilityHighlighted");
			}
		}
	}

	public FunctionRow(ObjectTypes.ObjEnum obj, CalendarEditorViewModel vm)
	{
		_vm = vm;
		Function = null;
		// Headers get negative Ids; for example, a type value of 5 gives Id -5 and ObjectId -5.
		Id = -(int)obj;
		ObjectId = Id;
		Path = "";
		Name = "";
		// Header rows take the icon of their object type, while leaf rows take the icon of their
		// own function.
		ImagePath = ObjectTypeManager.Instance.GetIconFromObjectEnum((int)obj);
		IsExpanded = "true";
		// Collapsed on headers and Visible on leaves, so function-only parts of the row show only
		// for real functions.
		VidibilityFunction = Visibility.Collapsed;
		VidibilityHighlighted = Visibility.Collapsed;
		IsChecked = false;
		CountUsed = 0;
		Highlighted = false;
	}

	public FunctionRow(IFunction iFun, CalendarEditorViewModel vm)
	{
		_vm = vm;
		Function = iFun;
		Id = iFun.UId;
		// The leaf's ObjectId has the same negated form as a header's Id; for example, type 5
		// gives -5.
		ObjectId = -(int)iFun.ObjectType;
		Name = Function.Name;
		Path = Function.Path;
		ImagePath = ObjectTypeManager.Instance.GetIconPath(Function);
		IsExpanded = "true";
		VidibilityFunction = Visibility.Visible;
		VidibilityHighlighted = Visibility.Collapsed;
		IsChecked = false;
		CountUsed = 0;
		Highlighted = false;
	}
}
