/*
 * Event reporting the outcome of a counter reset for one id, with the raw return code turned into
 * ReturnCodeEnum.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Parameters.v2.Events
{
    public class LiveCounterResetEvent : BaseEventModel
    {
        public LiveCounterResetEvent(int id, int returnCode) : base(Name)
        {
            Id = id;
            // The cast does not validate, so a code such as 7 is stored as an unnamed enum value
            // rather than rejected.
            ReturnCode = (ReturnCodeEnum)returnCode;
        }

        public static string Name = "FENTATIA.Model.Parameters.v2.Events.LiveCounterResetEvent";

        public enum ReturnCodeEnum
        {
            Ok = 0,
            InvalidId = 1,
            NotACounter = 2,
            Error = 3,
            FeatureFlagNotEnabled = 4
        }

        public int Id { get; set; }

        public ReturnCodeEnum ReturnCode { get; set; }
    }
}
