/*
 * Request types for the converter manager, told apart by their type. The list and add requests
 * carry no data; the others carry a converter id or a replacement list, fixed at construction.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Modbus.Converter
{
    public class GetConverterListRequest : TokenRequest
    {
    }

    public class AddConverterRequest : TokenRequest
    {
    }

    public class GetConverterRequest : TokenRequest
    {
        public GetConverterRequest(int idConverter)
        {
            IdConverter = idConverter;
        }

        public int IdConverter { get; private set; }
    }

    public class DeleteConverterRequest : TokenRequest
    {
        public DeleteConverterRequest(int idConverter)
        {
            IdConverter = idConverter;
        }

        public int IdConverter { get; private set; }
    }

    public class UpdateConverterListRequest : TokenRequest
    {
        public UpdateConverterListRequest(IList<Converter> converterList)
        {
            ConverterList = converterList;
        }

        /// <summary>
        /// Stored as given; the manager clones its items when applying it.
        /// </summary>
        public IList<Converter> ConverterList { get; private set; }
    }
}
