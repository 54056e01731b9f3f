/*
 * Keeps one shared list of the elements in the context, together with the IsInContext flag on each
 * element. Public calls, by element or by id, become context commands. Execute clears the list
 * when the command is a reset or asks for one, adds everything Related yields for the command's
 * element, and then raises ContextChanged once. Related expands a location into the modules and
 * functions placed there and their signals, and a module or function into its signals. Separately,
 * the class tracks the last selected element and location, raising PropertyChanged for them only
 * when the value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Helpers.ContextCommands;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// The context: the elements the user works on. A location brings the modules and functions
    /// placed in it (and those of its sub-locations when nested locations are included), a module
    /// or a function brings its signals. Each element in context has IsInContext set; every change
    /// raises ContextChanged. There is one, reached with GetInstance or Instance.
    /// </summary>
    public class ContextHelper : INotifyPropertyChanged
    {
        /// <summary>
        /// Created once, when the class is first used. The constructor is private, so Instance and
        /// GetInstance always return this same object.
        /// </summary>
        private static readonly ContextHelper _instance = new ContextHelper();

        /// <summary>
        /// A list, not a set. Add skips elements already present, so each element appears once, and
        /// lookups scan the list in order.
        /// </summary>
        private readonly List<IElement> _elementsInContext = new List<IElement>();
        private IElement _lastSelectedElement;

        private ContextHelper()
        {
        }

        public static ContextHelper Instance => _instance;

        public static ContextHelper GetInstance()
        {
            return _instance;
        }

        public event EventHandler ContextChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Exposes the live list rather than a copy. As with any List&lt;T&gt;, changing the
        /// context while a caller enumerates it makes that enumeration throw.
        /// </summary>
        public IEnumerable<IElement> ElementsInContext => _elementsInContext;

        /// <summary>
        /// A plain property: setting it raises neither ContextChanged nor PropertyChanged.
        /// </summary>
        public ILocation CurrentLocation { get; set; }

        public IElement LastSelectedElement
        {
            get { return _lastSelectedElement; }
            set
            {
                // Compared by reference, so assigning the same element again raises no
                // PropertyChanged.
                if (_lastSelectedElement == value)
                    return;
                _lastSelectedElement = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LastSelectedElement)));
            }
        }

        /// <summary>
        /// The location row selected last; the add commands put new elements there.
        /// </summary>
        public ILocation LastSelectedLocation
        {
            get { return _lastSelectedLocation; }
            set
            {
                if (_lastSelectedLocation == value)
                    return;
                _lastSelectedLocation = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LastSelectedLocation)));
            }
        }
        private ILocation _lastSelectedLocation;

        public bool IsInContext(int uId)
        {
            // Scans the list by UId, so an id counts as in context when any element with that UId
            // is present.
            return _elementsInContext.Any(e => e.UId == uId);
        }

        public void CreateContextBy(IElement element, bool includeNestedLocations = false)
        {
            // Whether the context is cleared first depends on the command's ResetContext flag,
            // which Execute reads.
            Execute(new ContextCommandCreateContext(element, includeNestedLocations));
        }

        public void CreateContextBy(int uId, bool includeNestedLocations)
        {
            // Looks the element up in the installation by id. Add ignores a null element, but
            // Execute still raises ContextChanged.
            CreateContextBy(Installation.Installation.GetInstance()[uId], includeNestedLocations);
        }

        public void AddToContext(IElement element, bool includeNestedLocations = false)
        {
            Execute(new ContextCommandAddToContext(element, includeNestedLocations));
        }

        public void AddToContext(int uId, bool includeNestedLocations)
        {
            AddToContext(Installation.Installation.GetInstance()[uId], includeNestedLocations);
        }

        /// <summary>
        /// Takes the element, and what it brought in, out of the context.
        /// </summary>
        public void RemoveFromContext(IElement element)
        {
            if (element == null)
                return;
            // Always expands with nested locations, so removing a location also removes what its
            // sub-locations brought, however the location was added. The list is built before
            // anything is removed. Elements that Related yields but that are not in the context
            // are left alone, and ContextChanged is raised even when nothing was removed.
            foreach (var item in Related(element, true).Where(_elementsInContext.Contains).ToList())
            {
                item.IsInContext = false;
                _elementsInContext.Remove(item);
            }
            OnContextChanged();
        }

        public void Reset()
        {
            Execute(new ContextCommandResetContext());
        }

        private void Execute(ContextCommand command)
        {
            var create = command as ContextCommandCreateContext;
            var add = command as ContextCommandAddToContext;
            // The list is cleared first for a reset command, or for a create or add command whose
            // ResetContext is set. In those cases the new element replaces the context instead of
            // joining it.
            if (command is ContextCommandResetContext || (create != null && create.ResetContext) || (add != null && add.ResetContext))
                Clear();

            // A reset command is neither a create nor an add command, so it only clears.
            if (create != null)
                Add(create.ElementToContext, create.IncludeNestedLocations);
            else if (add != null)
                Add(add.ElementToContext, add.IncludeNestedLocations);

            // Raised exactly once per command, after all changes, even when resetting an already
            // empty context.
            OnContextChanged();
        }

        private void Add(IElement element, bool includeNestedLocations)
        {
            if (element == null)
                return;
            foreach (var item in Related(element, includeNestedLocations))
            {
                // Skips elements already present. For example, a location first added without
                // nesting and then added again with nesting adds only the providers and signals of
                // its sub-locations.
                if (_elementsInContext.Contains(item))
                    continue;
                item.IsInContext = true;
                _elementsInContext.Add(item);
            }
        }

        private void Clear()
        {
            // Flags are cleared before the list is emptied; afterwards the elements could no
            // longer be reached, so they would keep IsInContext true.
            foreach (var element in _elementsInContext)
                element.IsInContext = false;
            _elementsInContext.Clear();
        }

        /// <summary>
        /// The element with what it brings into the context.
        /// </summary>
        private static IEnumerable<IElement> Related(IElement element, bool includeNestedLocations)
        {
            // The element itself comes first, locations included, so a location is itself in
            // context.
            yield return element;

            var location = element as ILocation;
            if (location != null)
            {
                var installation = Installation.Installation.GetInstance();
                // A provider belongs to the location only when its CurrentLocation is that very
                // location, so providers of sub-locations are not found here. The list is fixed
                // before anything is yielded. Each provider is expanded without nesting, which
                // yields only the provider and its signals.
                var providers = installation.AllModules.Cast<ISignalProvider>().Concat(installation.AllFunctions)
                    .Where(p => p.CurrentLocation == location).ToList();
                foreach (var provider in providers)
                    foreach (var item in Related(provider, false))
                        yield return item;
                // Sub-locations are walked only when asked, and with true, so every depth is
                // included. For example, with A containing B and B containing C, adding A with
                // nesting brings the providers of A, B and C.
                if (includeNestedLocations && location.Leafs != null)
                    foreach (var leaf in location.Leafs.ToList())
                        foreach (var item in Related(leaf, true))
                            yield return item;
                // A location's expansion ends here and never reaches the signal step below.
                yield break;
            }

            var signalProvider = element as ISignalProvider;
            // ProvidedSignals holds groups of signals, and all groups are flattened into one
            // sequence. A provider whose ProvidedSignals is null brings only itself.
            if (signalProvider != null && signalProvider.ProvidedSignals != null)
                foreach (var signal in signalProvider.ProvidedSignals.Values.SelectMany(s => s))
                    yield return signal;
        }

        private void OnContextChanged()
        {
            ContextChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
