using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Helpers.CopyPaste;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.PasteSpecial;
using PasteTask = FENTATIA.Model.Tasks.PasteSpecial.Task;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Copy, paste and delete of the installation's locations, modules and functions. Copy keeps
    /// the element as the next one to paste; each paste inserts a new copy of it, named after it
    /// with the paste counter. A location is pasted by the paste-special task, which copies its
    /// sub-locations, modules and functions as the user chooses. There is one, reached with
    /// GetInstance.
    /// </summary>
    public partial class CopyPasteHelper : INotifyPropertyChanged
    {
        private static readonly CopyPasteHelper _instance = new CopyPasteHelper();

        private IElement _nextElementToPaste;
        private int _pasteCounter;
        private bool _isPasting;

        private CopyPasteHelper()
        {
        }

        public static CopyPasteHelper GetInstance()
        {
            return _instance;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private static Installation.Installation CurrInstallation => Installation.Installation.GetInstance();

        /// <summary>
        /// The element the next paste copies; null when nothing is copied.
        /// </summary>
        public IElement NextElementToPaste
        {
            get { return _nextElementToPaste; }
            private set
            {
                _nextElementToPaste = value;
                _pasteCounter = 0;
                OnPropertyChanged(nameof(NextElementToPaste));
                OnPropertyChanged(nameof(IsPasteEnable));
            }
        }

        public bool IsSourceElementLocation => NextElementToPaste is ILocation;

        public bool IsCopyEnable => !_isPasting;

        public bool IsPasteEnable => NextElementToPaste != null && !_isPasting;

        public bool IsDeleteEnable => !_isPasting;

        public void Copy(IElement element)
        {
            NextElementToPaste = element;
        }

        public void Reset()
        {
            NextElementToPaste = null;
        }

        /// <summary>
        /// Pastes the copied module or function into its source's location.
        /// </summary>
        public void Paste()
        {
            Paste(null, null);
        }

        /// <summary>
        /// Pastes the copied element into destination (the source's location when null). A module
        /// or function is copied with its settings; a copied function keeps no links. A location
        /// goes through the paste-special task (pasteTask, or a new one), which asks the user what
        /// to paste along.
        /// </summary>
        public void Paste(ILocation destination, PasteTask pasteTask)
        {
            var source = NextElementToPaste;
            if (!IsPasteEnable)
                return;

            SetPasting(true);
            try
            {
                _pasteCounter++;

                var location = source as ILocation;
                if (location != null)
                {
                    StartPasteTask(pasteTask, new PasteSpecialParameters
                    {
                        Source = location,
                        DestinationLocation = destination ?? location.Parent,
                        PasteInvokeCounter = _pasteCounter
                    });
                    return;
                }

                var provider = source as ISignalProvider;
                var copy = provider?.Copy(false);
                if (copy == null)
                    return;

                copy.CurrentLocation = destination ?? provider.CurrentLocation;
                PasteStrategy.UpdateCopiedElementName(provider, copy, _pasteCounter);
                CurrInstallation.Insert(copy);

                var function = source as IFunction;
                if (function != null)
                {
                    CopyStrategy.CopyFunctionItems(function, (IFunction)copy, false);
                    CurrInstallation.Update(copy);
                }
            }
            finally
            {
                SetPasting(false);
            }
        }

        /// <summary>
        /// Pastes a copy of the copied location (with its sub-locations, without modules and
        /// functions) under destination.
        /// </summary>
        public void PasteOnlyLocation(ILocation destination)
        {
            var location = NextElementToPaste as ILocation;
            if (location == null || !IsPasteEnable)
                return;

            _pasteCounter++;
            StartPasteTask(null, new PasteSpecialParameters
            {
                Source = location,
                DestinationLocation = destination,
                PasteInvokeCounter = _pasteCounter,
                IsAlreadyAskedToTheUser = true,
                IsPasteLoctionTree = true
            });
        }

        /// <summary>
        /// Removes the location with its sub-locations. With keepObjects the modules and functions
        /// placed in them move to the location's parent; otherwise they are removed too.
        /// </summary>
        public static void DeleteLocation(ILocation location, bool keepObjects = false)
        {
            if (location == null)
                return;

            if (location.Leafs != null)
            {
                foreach (var leaf in location.Leafs.ToList())
                    DeleteLocation(leaf, keepObjects);
            }

            var newLocation = keepObjects ? location.Parent : null;
            var placed = CurrInstallation.AllModules.Cast<ISignalProvider>()
                                         .Concat(CurrInstallation.AllFunctions)
                                         .Where(p => p.CurrentLocation != null && p.CurrentLocation.UId == location.UId)
                                         .ToList();
            foreach (var provider in placed)
            {
                if (newLocation != null)
                {
                    provider.CurrentLocation = newLocation;
                    CurrInstallation.Update(provider);
                }
                else
                {
                    CurrInstallation.Delete(provider);
                }
            }

            CurrInstallation.Delete(location);
        }

        public static void DeleteModule(IModule module)
        {
            CurrInstallation.Delete(module);
        }

        public static void DeleteFunction(IFunction function)
        {
            CurrInstallation.Delete(function);
        }

        /// <summary>
        /// Moves location (with its sub-locations) under newParent; a location is never moved into
        /// itself or one of its own sub-locations.
        /// </summary>
        public static void DragAndDropLocation(ILocation location, ILocation newParent)
        {
            if (location == null || newParent == null)
                return;

            for (var parent = newParent; parent != null; parent = parent.Parent)
            {
                if (parent.UId == location.UId)
                    return;
            }

            location.Parent?.RemoveLeafLocation(location);
            newParent.AddLeafLocation(location);
            CurrInstallation.Update(location);
        }

        private static void StartPasteTask(PasteTask pasteTask, PasteSpecialParameters parameters)
        {
            if (pasteTask == null)
            {
                pasteTask = new PasteTask();
                pasteTask.Init();
            }

            pasteTask.Start(parameters);
        }

        private void SetPasting(bool isPasting)
        {
            _isPasting = isPasting;
            OnPropertyChanged(nameof(IsCopyEnable));
            OnPropertyChanged(nameof(IsPasteEnable));
            OnPropertyChanged(nameof(IsDeleteEnable));
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
