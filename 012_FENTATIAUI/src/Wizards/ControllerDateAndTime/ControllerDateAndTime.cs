/*
 * Wizard view model derived from BaseWizardViewModel; neither constructor sets any state of its
 * own.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.ControllerDateAndTime

{
    public class ControllerDateAndTime : BaseWizardViewModel
    {
        public ControllerDateAndTime()
        {
        }

        public ControllerDateAndTime(FENTATIA.Model.Installation.InstallationDocument doc)
        {
        }

        /// <summary>
        /// Builds a new ObservableCollection holding the Clone of each item, in source order; a
        /// null list throws.
        /// </summary>
        private static ObservableCollection<T> DeepCopy<T>(IEnumerable<T> list) where T : System.ICloneable
        {
            return new ObservableCollection<T>(list.Select(x => (T)x.Clone()).Cast<T>());

        }
    }
}
