/*
 * Declares an empty base type and four empty subclasses for request, response, indication and
 * confirm. None of them has any state or behaviour, so they differ only by type. They have no
 * access modifier, so they are internal and usable only within this assembly.
 */
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Common.Bacnet
{
    /// <summary>
    /// Base class for all kinds of bacnet service
    /// </summary>
    class BACnetService
    {
        public BACnetService()
        {
        }
    }

    class BACnetServiceRequest : BACnetService
    {
        public BACnetServiceRequest()
        {
        }
    }

    class BACnetServiceResponse : BACnetService
    {
        public BACnetServiceResponse()
        {
        }
    }

    class BACnetServiceIndication : BACnetService
    {
        public BACnetServiceIndication()
        {
        }
    }

    class BACnetServiceConfirm : BACnetService
    {
        public BACnetServiceConfirm()
        {
        }
    }
}
