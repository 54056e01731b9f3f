/*
 * Declares empty event types derived from LiveDataOptionUpdatedParameters, one per function kind.
 * Each inherits the deduplicating list of updated parameter ids and is told apart only by its
 * type.
 */
namespace FENTATIA.Model.Parameters.v2.Events.LiveDataOption
{
    public class LiveDataOptionUpdatedParametersEventAstronomicalClock : LiveDataOptionUpdatedParameters
    {

    }

    public class LiveDataOptionUpdatedParametersEventCarHeating002 : LiveDataOptionUpdatedParameters
    {

    }

    public class LiveDataOptionUpdatedParametersEventProgram : LiveDataOptionUpdatedParameters
    {

    }

    public class LiveDataOptionUpdatedParametersEventSmartLight : LiveDataOptionUpdatedParameters
    {

    }

    public class LiveDataOptionUpdatedParametersEventSwitch : LiveDataOptionUpdatedParameters
    {

    }
}
