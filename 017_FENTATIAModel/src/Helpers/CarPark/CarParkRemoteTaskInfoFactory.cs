/*
 * Picks the car park task tracker for a remote task message from its system name.
 */
using FENTATIA.Remote.Tasks.MessageBodies;

namespace FENTATIA.Model.Helpers.CarPark
{
    public static class CarParkRemoteTaskInfoFactory
    {
        public static CarParkRemoteTaskInfo GetRemoteTaskInfo(TaskMessageBody body)
        {
            if (body.SystemName == "CP3ResetAddress")
            {
                return new CarParkRemoteTaskInfoResetLlp(body);
            }
            if (body.SystemName == "CP3SetAddress")
            {
                return new CarParkRemoteTaskInfoAutoAddressing(body);
            }

            // Any other system name yields null, so callers must handle messages that need no
            // tracking.
            return null;
        }
    }
}
