/*
 * Command objects that carry the data for context operations on elements: creating a context from
 * one element or from a list, adding an element, resetting, and pausing or resuming. None of these
 * classes has behaviour of its own. A receiver tells them apart by their runtime type and reads
 * their properties. All values are set by the constructors. The only exception is
 * ContextCommandAddToContext.ResetContext, which has a public setter.
 */
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Helpers.ContextCommands
{
    /// <summary>
    /// Has no members, so its only role is to give every command kind a common base type.
    /// </summary>
    internal abstract class ContextCommand
    {
    }

    internal class ContextCommandCreateContext : ContextCommand
    {
        public ContextCommandCreateContext(IElement element, bool resetContext, bool includeNestedLocations = false)
        {
            ElementToContext = element;
            IncludeNestedLocations = includeNestedLocations;
            ResetContext = resetContext;
        }

        /// <summary>
        /// This overload always asks for a reset, because it passes resetContext as true to the
        /// full constructor.
        /// </summary>
        public ContextCommandCreateContext(IElement element,
            bool includeNestedLocations = false) : this(element, true, includeNestedLocations)
        {

        }

        public IElement ElementToContext { get; private set; }
        public bool IncludeNestedLocations { get; private set; }

        public bool ResetContext { get; protected set; }
    }

    internal class ContextCommandResetContext : ContextCommand
    {
        public ContextCommandResetContext()
        {
        }
    }

    internal class ContextCommandCreateListContext : ContextCommand
    {
        public ContextCommandCreateListContext(System.Collections.Generic.List<IElement> elements, bool includeNestedLocations = false)
        {
            ElementsToContext = elements;
            IncludeNestedLocations = includeNestedLocations;
        }

        public System.Collections.Generic.List<IElement> ElementsToContext { get;
            protected set; }
        public bool IncludeNestedLocations { get; protected set; }
    }

    internal class ContextCommandAddToContext : ContextCommand
    {

        /// <summary>
        /// ResetContext starts as false here, but its setter is public, so a holder can still turn
        /// the add into a reset.
        /// </summary>
        public ContextCommandAddToContext(IElement elementToAdd, bool includeNestedLocations = false)
        {
            ElementToContext = elementToAdd;
            ResetContext = false;
            IncludeNestedLocations = includeNestedLocations;
        }
        public IElement ElementToContext { get; protected set; }
        public bool IncludeNestedLocations { get; protected set; }

        public bool ResetContext { get; set; }
    }

    internal class ContextCommandPause : ContextCommand
    {
        /// <summary>
        /// A fresh GUID string is made for every command built with this flag. The token overload
        /// below instead always has IsPaused false and carries a token supplied by the caller, such
        /// as one read from an earlier command.
        /// </summary>
        public ContextCommandPause(bool isPaused)
        {
            IsPaused = isPaused;
            Token = System.Guid.NewGuid().ToString();
        }
        public ContextCommandPause(string token)
        {
            IsPaused = false;
            Token = token;
        }
        public bool IsPaused { get; private set; }
        public string Token { get; private set; }
    }
}
