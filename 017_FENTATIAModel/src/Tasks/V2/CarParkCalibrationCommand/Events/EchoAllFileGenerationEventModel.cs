/*
 * Carries the three echo readings of one module in a single event, under the event name Name given
 * to the base. Each dictionary maps an int key to an int value. The dictionaries are stored as the
 * references passed in, not copies, so later changes by the sender show through.
 */
using FENTATIA.Events;
using FENTATIA.Model.Interfaces;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The echo image, array and mask of one module, read for the charts file.
    /// </summary>
    public class EchoAllFileGenerationEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.EchoAllFileGenerationEventModel";

        public EchoAllFileGenerationEventModel(IModule currentModuleImage, Dictionary<int, int> echoImageRaw, Dictionary<int, int> echoArrayRaw, Dictionary<int, int> echoMaskRaw) : base(Name)
        {
            CurrentModuleImage = currentModuleImage;
            EchoImageRaw = echoImageRaw;
            EchoArrayRaw = echoArrayRaw;
            EchoMaskRaw = echoMaskRaw;
        }

        public IModule CurrentModuleImage { get; private set; }

        public Dictionary<int, int> EchoImageRaw { get; private set; }

        public Dictionary<int, int> EchoArrayRaw { get; private set; }

        public Dictionary<int, int> EchoMaskRaw { get; private set; }
    }
}
