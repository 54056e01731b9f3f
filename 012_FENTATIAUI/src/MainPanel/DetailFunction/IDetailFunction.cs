/*
 * Contract for a function detail view: Bind attaches an IFunction and the main panel view model,
 * and Unbind is its counterpart. The other members report the view's id, title and linked signal
 * ids, and take live updates.
 */
using System.Collections.Generic;

using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailFunction
{
    public interface IDetailFunction
    {
        void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel);
        void Unbind();
        int GetId();
        void UpdateLive();
        IList<int> GetSignalLinked();
        void UpdateLivelink(int id);
        string GetTitle();
    }
}
