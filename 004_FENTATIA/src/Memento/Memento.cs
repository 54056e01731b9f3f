/*
 * Records state snapshots. Caretaker keeps a process-wide stack that pairs each originator with a
 * memento of its state, with the newest entry on top. Memento is the abstract base for those
 * snapshots and can only be created through a subclass.
 */
using System.Collections.Generic;
using System;
using System.Collections;

namespace FENTATIA.Memento
{
    /// <summary>
    /// Caretaker
    /// </summary>
    public static class Caretaker
    {
        /// <summary>
        /// The stack is static, so every caller shares it until Reset clears it.
        /// </summary>
        private static readonly Stack<KeyValuePair<IOriginator, Memento>> MementoRepos;

        static Caretaker()
        {
            MementoRepos = new Stack<KeyValuePair<IOriginator, Memento>>();
        }

        /// <summary>
        /// Creates memento from originator and adds it to repository
        /// </summary>
        /// <param name="originator">Object which memento will be stored</param>
        public static void AddMemento(IOriginator originator)
        {
            // CreateMemento runs at this point, so the memento captures the originator's state at
            // the moment of the call.
            MementoRepos.Push(new KeyValuePair<IOriginator, Memento>(originator, originator.CreateMemento()));
        }

        /// <summary>
        /// Adds memento to repository
        /// </summary>
        public static void AddMemento(IOriginator originator, Memento m)
        {
            // Pushes a memento the caller has already made, which need not reflect the
            // originator's current state.
            MementoRepos.Push(new KeyValuePair<IOriginator, Memento>(originator, m));
        }

        /// <summary>
        /// Resets all of memento repository
        /// </summary>
        public static void Reset()
        {
            MementoRepos.Clear();
        }

        public static void DismissMemento(IOriginator originator)
        {
            throw new NotImplementedException("Not yet implemented: Caretaker.DismissMemento(IOriginator originator)");
        }
    }

    /// <summary>
    /// Memento
    /// </summary>
    public abstract class Memento
    {
        protected Memento()
        {
        }
    }
}
