/*
 * Wraps each converter manager operation in its own request type. The id arguments pick the
 * converter to read or delete, and adding takes no argument because the manager chooses the new
 * id.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Modbus.Converter
{
    /// <summary>
    /// Builds the requests the converter manager answers.
    /// </summary>
    public static class TokenFactory
    {
        public static TokenRequest GetConverterListRequest()
        {
            return new GetConverterListRequest();
        }

        public static TokenRequest GetConverterRequest(int idConverter)
        {
            return new GetConverterRequest(idConverter);
        }

        public static TokenRequest AddConverterRequest()
        {
            return new AddConverterRequest();
        }

        /// <summary>
        /// Deleting an id that is not in the list is not an error.
        /// </summary>
        public static TokenRequest DeleteConverterRequest(int idConverter)
        {
            return new DeleteConverterRequest(idConverter);
        }

        /// <summary>
        /// The list given replaces all the converters.
        /// </summary>
        public static TokenRequest UpdateConvertListRequest(IList<Converter> converterList)
        {
            return new UpdateConverterListRequest(converterList);
        }
    }
}
