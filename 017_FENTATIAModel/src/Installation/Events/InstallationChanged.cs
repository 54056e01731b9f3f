/*
 * Turns a set of added, changed or removed elements into a bus message that carries the action and
 * the element ids, sorted by kind.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;

namespace FENTATIA.Model.Installation.Events
{
    /// <summary>
    /// Published on the event bus when elements are added to, changed in or removed from the
    /// installation: the action and the ids of the elements concerned, by kind.
    /// </summary>
    public class InstallationChanged : ManagerEventModel
    {
        /// <summary>
        /// A static field that is not readonly; every instance passes its current value to the base
        /// as the event name.
        /// </summary>
        public static string Name = "Model.Installation.Events.InstallationChanged";

        public InstallationChanged(Installation.Actions action, IEnumerable<IElement> elements) : base(Name)
        {
            NotifiedAction = action;
            ModulesId = new List<int>();
            FunctionsId = new List<int>();
            LocationsId = new List<int>();
            SignalsId = new List<int>();
            SignalsIdNoDiagnostic = new List<int>();

            // Null entries are skipped, and elements of none of the four kinds are dropped. The
            // checks run in order, so an element matching more than one kind is counted once,
            // under the first kind it matches.
            foreach (var element in elements.Where(e => e != null))
            {
                if (element is IModule)
                    ModulesId.Add(element.UId);
                else if (element is IFunction)
                    FunctionsId.Add(element.UId);
                else if (element is ILocation)
                    LocationsId.Add(element.UId);
                else if (element is ISignal)
                {
                    // SignalsIdNoDiagnostic is always a subset of SignalsId. For example, a module
                    // 1 with diagnosable signal 2 and plain signal 3 gives ModulesId [1],
                    // SignalsId [2, 3] and SignalsIdNoDiagnostic [3].
                    SignalsId.Add(element.UId);
                    if (!(element is ISignalDiagnosable))
                        SignalsIdNoDiagnostic.Add(element.UId);
                }
            }
        }

        /// <summary>
        /// All five lists are created in the constructor, so they are never null, only possibly
        /// empty.
        /// </summary>
        public Installation.Actions NotifiedAction { get; private set; }

        public IList<int> ModulesId { get; private set; }

        public IList<int> FunctionsId { get; private set; }

        public IList<int> LocationsId { get; private set; }

        public IList<int> SignalsId { get; private set; }

        public IList<int> SignalsIdNoDiagnostic { get; private set; }
    }
}
