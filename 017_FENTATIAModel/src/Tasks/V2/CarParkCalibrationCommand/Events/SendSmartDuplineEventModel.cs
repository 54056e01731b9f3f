/*
 * Carries the five reply values of a hand-typed Smart-Dupline frame under the event name Name.
 * They are stored in the order given, SdResponse1 first. They stay plain ints, with no range check
 * to a byte.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The five reply bytes of a Smart-Dupline command sent by hand.
    /// </summary>
    public class SendSmartDuplineEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SendSmartDuplineEventModel";

        public SendSmartDuplineEventModel(int sdResponse1, int sdResponse2, int sdResponse3, int sdResponse4, int sdResponse5) : base(Name)
        {
            SdResponse1 = sdResponse1;
            SdResponse2 = sdResponse2;
            SdResponse3 = sdResponse3;
            SdResponse4 = sdResponse4;
            SdResponse5 = sdResponse5;
        }

        public int SdResponse1 { get; private set; }

        public int SdResponse2 { get; private set; }

        public int SdResponse3 { get; private set; }

        public int SdResponse4 { get; private set; }

        public int SdResponse5 { get; private set; }
    }
}
