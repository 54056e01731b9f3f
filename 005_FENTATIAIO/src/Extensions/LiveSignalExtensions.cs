/*
 * Exposes LiveSignalInfo.LiveInfoParse as an extension method, so callers can write
 * liveData.GetLiveSignalInformation().
 */
using FENTATIA.Interfaces;
using FENTATIA.IO.LiveSignals;
using NLog;

namespace FENTATIA.IO.Extensions
{
    public static class LiveSignalExtensions
    {
        public static LiveSignalInfo GetLiveSignalInformation(this LiveSignalData liveData)
        {
            return LiveSignalInfo.LiveInfoParse(liveData);
        }
    }
}
