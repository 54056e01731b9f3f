/*
 * Contract for applying a live data option to a function view model, given a cache of row view
 * models keyed by string.
 */
using System.Collections.Generic;
using FENTATIA.Model.Parameters.v2.Events;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    public interface IPredefinedFunctionLiveDataManagement
    {
        void Manage(UcFunctionViewModel functionViewModel, ILiveDataOptionBase liveDataBaseEvent, Dictionary<string, RowFunctionBaseViewModel> rowCache);
    }
}
