/*
 * Answers a DeSerializationRequest by reading the XML file at the request's path into a
 * SerializableSxWebRoot and wrapping the result in a DeSerializatioResponse; any other token gets
 * null. No state is kept, so reset has nothing to clear.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using FENTATIA.Extensions;
using FENTATIA.Model.Management.Driver.Serialization;
using FENTATIA.Model.Management.Driver.Tokens;

namespace FENTATIA.Model.Management.Driver
{
    /// <summary>
    /// Reads the driver files that devices export. A file that cannot be read gives a response
    /// with no driver, and an error in the log.
    /// </summary>
    public class DriverManager : Manager
    {
        private DriverManager()
        {
        }

        public static DriverManager Instance { get; } = new DriverManager();

        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case DeSerializationRequest request:
                    return new DeSerializatioResponse(request, Load(request.Path));
                default:
                    return null;
            }
        }

        protected override void OnReset()
        {
        }

        private static SerializableSxWebRoot Load(string path)
        {
            // The caller's culture is saved here and put back in the finally block, whether the
            // read succeeds or throws.
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Deserialization runs under the invariant culture, so the result does not depend
                // on the regional settings of the calling thread.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                using (var stream = new StreamReader(path))
                {
                    return new XmlSerializer(typeof(SerializableSxWebRoot)).Deserialize(stream) as SerializableSxWebRoot;
                }
            }
            catch (Exception ex)
            {
                // A missing file, an unreadable stream and malformed XML all end here, logged with
                // the full exception text.
                _logger.AddError(ex.ToString(), new[] { "Model", "DriverManager" }, ex);
                return null;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }
        }
    }
}
