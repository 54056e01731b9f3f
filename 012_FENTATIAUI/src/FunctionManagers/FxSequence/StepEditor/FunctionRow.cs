/*
 * Provides one row in the step editor's list of available functions. A row is either a header for
 * an object type, with no function, or a row for a concrete function. For a header, Id and
 * ObjectId are both the negated type enum value. For a function row, Id is the function's UId and
 * ObjectId is the negated object type. With a type whose enum value is 3, the header has Id -3 and
 * ObjectId -3, and a function of that type with UId 17 has Id 17 and ObjectId -3. Checking a row
 * calls back into the owning StepEditorViewModel, and CountUsed drives the highlight visibility.
 */
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSequence.StepEditor
{
    public class FunctionRow : BaseViewModel
    {
        /// <summary>
        /// Owning step editor; IsChecked calls back into it, so it is assigned before any property
        /// is set.
        /// </summary>
        private StepEditorViewModel _vm;
        private IFunction _Function;
        private int _Id;
        private int _ObjectTypeId;
        private string _PartNumberName;
        private string _Name;
        private string _Path;
        private ImageSource _ImagePath;
        private string _IsExpanded;
        private bool _IsChecked;
        private int _CountUsed;
        private bool _Highlighted;
        private Visibility _Vidibility;
        private Visibility _VidibilityHighlighted;

        public FunctionRow(ObjEnum obj, StepEditorViewModel vm)
        {
            _vm = vm;

            // _Function already starts as null, so this setter returns at once and raises no
            // notification.
            Function = null;

            // Negating the enum value keeps header Ids below zero, so they differ from function
            // UIds.
            Id = -(int)obj;
            ObjectId = Id;
            ImagePath = ObjectTypeManager.Instance.GetIconFromObjectEnum((int)obj);
            PartNumberName = ObjectTypeManager.Instance.GetPartNumberName((int)obj);
            // IsExpanded is a string, set to "true" rather than to a bool.
            IsExpanded = "true";

            // Header rows hide the function-specific part of the row template, while function rows
            // make it visible.
            VidibilityFunction = Visibility.Hidden;

            VidibilityHighlighted = Visibility.Hidden;

            // These match the field defaults, so the setters return early: no callback reaches the
            // step editor and VidibilityHighlighted must be set explicitly above.
            IsChecked = false;
            CountUsed = 0;
            Highlighted = false;
        }
        /// <summary>
        /// iFun is dereferenced at once, so this constructor needs a non-null function.
        /// </summary>
        public FunctionRow(IFunction iFun, StepEditorViewModel vm)
        {
            _vm = vm;

            Function = iFun;
            Id = iFun.UId;
            // ObjectId is the same negated type value as the matching header row's Id, which ties
            // a function row to its header.
            ObjectId = -(int)iFun.ObjectType;
            Name = Function.Name;
            Path = Function.Path;
            ImagePath = ObjectTypeManager.Instance.GetIconPath(Function);
            IsExpanded = "true";

            VidibilityFunction = Visibility.Visible;

            VidibilityHighlighted = Visibility.Hidden;

            IsChecked = false;
            CountUsed = 0;
            Highlighted = false;
        }

        public IFunction Function
        {
            get => _Function;
            set
            {
                if (Equals(_Function, value)) return;
                _Function = value;
                OnPropertyChanged("Function");
            }
        }

        public int Id
        {
            get => _Id;
            set
            {
                if (_Id == value) return;
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        public int ObjectId
        {
            get => _ObjectTypeId;
            set
            {
                if (_ObjectTypeId == value) return;
                _ObjectTypeId = value;
                OnPropertyChanged("ObjectId");
            }
        }

        public string PartNumberName
        {
            get => _PartNumberName;
            set
            {
                if (string.Equals(_PartNumberName, value, System.StringComparison.Ordinal)) return;
                _PartNumberName = value;
                OnPropertyChanged("PartNumberName");
            }
        }

        public string Name
        {
            get => _Name;
            set
            {
                if (string.Equals(_Name, value, System.StringComparison.Ordinal)) return;
                _Name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Path
        {
            get => _Path;
            set
            {
                if (string.Equals(_Path, value, System.StringComparison.Ordinal)) return;
                _Path = value;
                OnPropertyChanged("Path");
            }
        }

        public ImageSource ImagePath
        {
            get => _ImagePath;
            set
            {
                if (Equals(_ImagePath, value)) return;
                _ImagePath = value;
                OnPropertyChanged("ImagePath");
            }
        }

        public string IsExpanded
        {
            get => _IsExpanded;
            set
            {
                if (string.Equals(_IsExpanded, value, System.StringComparison.Ordinal)) return;
                _IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        public bool IsChecked
        {
            get => _IsChecked;
            set
            {
                if (_IsChecked != value)
                {
                    _IsChecked = value;
                    OnPropertyChanged("IsChecked");
                    // The step editor is told after the notification, on every actual change,
                    // whether it comes from the UI or from code.
                    _vm.UpdateAvailabelFunctionSelected();
                }
            }
        }

        public int CountUsed
        {
            get => _CountUsed;
            set
            {
                if (_CountUsed != value)
                {
                    _CountUsed = value;
                    OnPropertyChanged("CountUsed");
                    // CountUsed 2 shows the highlight marker; going back to 0 hides it and also
                    // clears Highlighted, so a row that is not used cannot stay highlighted.
                    VidibilityHighlighted = _CountUsed > 0 ? Visibility.Visible : Visibility.Hidden;
                    if (Highlighted && _CountUsed == 0)
                        Highlighted = false;
                }
            }
        }

        public bool Highlighted
        {
            get => _Highlighted;
            set
            {
                if (_Highlighted != value)
                {
                    _Highlighted = value;
                    OnPropertyChanged("Highlighted");
                }
            }
        }

        /// <summary>
        /// Backed by _Vidibility; Visible for function rows and Hidden for type header rows.
        /// </summary>
        public Visibility VidibilityFunction
        {
            get => _Vidibility;
            set
            {
                if (_Vidibility == value) return;
                _Vidibility = value;
                OnPropertyChanged("VidibilityFunction");
            }
        }

        public Visibility VidibilityHighlighted
        {
            get => _VidibilityHighlighted;
            set
            {
                if (_VidibilityHighlighted == value) return;
                _VidibilityHighlighted = value;
                OnPropertyChanged("VidibilityHighlighted");
            }
        }
    }
}
