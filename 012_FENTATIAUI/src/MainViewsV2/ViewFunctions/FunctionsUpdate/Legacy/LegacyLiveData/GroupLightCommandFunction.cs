/*
 * Live-data handler for the group light command row; its icon update is empty, so live events
 * change no icons for it.
 */
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

using FENTATIA.Model.Parameters.v2.Events;
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class GroupLightCommandFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
        }
    }
}
