/*
 * Abstract base for element searches: subclasses compute the matching UIds, and the constructor
 * starts both element lists empty so a new instance never holds null lists.
 */
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Installation
{
    public abstract class BaseSearchCriteria : ISearchCriteria
    {
        protected BaseSearchCriteria()
        {
            ExcludeList = new List<IElement>();
            ActuallyPresent = new List<IElement>();
        }

        public abstract IList<int> GetMatchingMemebers();

        public IList<IElement> ExcludeList { get; set; }
        public IList<IElement> ActuallyPresent { get; set; }
    }
}
