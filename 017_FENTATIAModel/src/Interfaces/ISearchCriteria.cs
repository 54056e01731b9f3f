/*
 * Search criteria with excluded and present element lists, returning matching members as a list of
 * ints.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Interfaces {
    public interface ISearchCriteria {
        IList<IElement> ExcludeList { get; set; }
        IList<IElement> ActuallyPresent { get; set; }
        IList<int> GetMatchingMemebers();
    }
}
