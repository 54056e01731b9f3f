/*
 * Declares an empty internal base class and four empty subclasses for service requests, responses,
 * indications and confirms; they hold no state, and each constructor only chains to the base.
 */
namespace FENTATIA.Model.Common.Bacnet;


internal class BACnetService
{
    public BACnetService()
    {
    }
}

internal class BACnetServiceRequest : BACnetService
{
    public BACnetServiceRequest() : base()
    {
    }
}

internal class BACnetServiceResponse : BACnetService
{
    public BACnetServiceResponse() : base()
    {
    }
}

internal class BACnetServiceIndication : BACnetService
{
    public BACnetServiceIndication() : base()
    {
    }
}

internal class BACnetServiceConfirm : BACnetService
{
    public BACnetServiceConfirm() : base()
    {
    }
}
