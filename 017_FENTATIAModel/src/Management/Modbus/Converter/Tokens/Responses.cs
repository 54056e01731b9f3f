/*
 * Responses of the converter manager, each tied to its request through the base constructor.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Modbus.Converter
{
    public class GetConverterListResponse : TokenResponse
    {
        public GetConverterListResponse(TokenRequest request)
            : base(request)
        {
            // Starts empty; the manager sets it to clones of the stored converters.
            ConverterList = new List<Converter>();
        }

        public IList<Converter> ConverterList { get; internal set; }
    }

    /// <summary>
    /// Converter stays null when no converter has the id asked for.
    /// </summary>
    public class GetConverterResponse : TokenResponse
    {
        public GetConverterResponse(TokenRequest request)
            : base(request)
        {
        }

        public Converter Converter { get; internal set; }
    }

    public class AddConverterResponse : TokenResponse
    {
        public AddConverterResponse(TokenRequest request)
            : base(request)
        {
        }

        /// <summary>
        /// A clone of the new converter, carrying its new id and enabled.
        /// </summary>
        public Converter Converter { get; internal set; }
    }
}
