/*
 * Builds an XML text document describing a controller's network settings from a NetworkParams
 * object. GetDocument(np) stores the object in a field and then calls the parameterless override,
 * which writes into a StringBuilder through a new XmlWriter on each call. Addresses go inside a
 * network_params element. DNS state, DNS servers and a hashed password follow it as siblings under
 * the root controller element. Element names are the DocumentTags enum names in lower case.
 */
using System.Text;
using System.Xml;
using FENTATIA.Helpers;
using FENTATIA.IO.Helpers;
using FENTATIA.Model.Serializations.Document;
using FENTATIA.Model.Serializations.NetworkParams;

namespace FENTATIA.Model.Serializations.NetworkParams
{
    public class NetworkParamsSerializer :
        Serializer<DocumentTags>
    {
        /// <summary>
        /// Both fields are shared between GetDocument and the XmlWriteAsString helpers, so the
        /// writer must exist before any helper is called.
        /// </summary>
        protected XmlWriter _xmlWriter;
        protected NetworkParams _currentDoc;

        public override void Init(FENTATIA.Model.Installation.Installation inst)
        {
        }

        /// <summary>
        /// The object stays in _currentDoc, so later parameterless calls serialize it again.
        /// </summary>
        public StringBuilder GetDocument(NetworkParams np)
        {
            _currentDoc = np;
            return GetDocument();
        }

        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            // With no object set yet, the method returns null rather than an empty document.
            if (_currentDoc == null) return null;

            StringBuilder fullXml = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.NewLineOnAttributes = true;
            _xmlWriter = XmlWriter.Create(fullXml, settings);
            _xmlWriter.WriteStartDocument();
            _xmlWriter.WriteStartElement(DocumentTags.controller.ToString().ToLower());
            _xmlWriter.WriteStartElement(DocumentTags.network_params.ToString().ToLower());
            // Splitting happens before the DHCP check, so all four address strings must be
            // non-null even when DHCP is on.
            var ipAddresses = _currentDoc.IpAsString.Split('.');
            var subnetmask = _currentDoc.SubnetmaskAsString.Split('.');
            var gateway = _currentDoc.GatewayAsString.Split('.');
            var dns = _currentDoc.DnsAsString.Split('.');

            // Under DHCP the stored addresses are ignored and every address element is written as
            // 0.0.0.0.
            if (_currentDoc.IsEnableDHCP)
            {
                XmlWriteAsString(DocumentTags.dhcp_enabled, "true");
                XmlWriteAsString(DocumentTags.ip_address, "0.0.0.0");
                XmlWriteAsString(DocumentTags.netmask, "0.0.0.0");
                XmlWriteAsString(DocumentTags.gateway, "0.0.0.0");
            }
            else
            {
                XmlWriteAsString(DocumentTags.dhcp_enabled, "false");

                if (ipAddresses.Length == 4)
                    XmlWriteAsString(DocumentTags.ip_address, System.Convert.ToInt32(ipAddresses[0]) + "." + System.Convert.ToInt32(ipAddresses[1]) + "." + System.Convert.ToInt32(ipAddresses[2]) + "." + System.Convert.ToInt32(ipAddresses[3]));
                if (subnetmask.Length == 4)
                    XmlWriteAsString(DocumentTags.netmask, System.Convert.ToInt32(subnetmask[0]) + "." + System.Convert.ToInt32(subnetmask[1]) + "." + System.Convert.ToInt32(subnetmask[2]) + "." + System.Convert.ToInt32(subnetmask[3]));
                if (gateway.Length == 4)
                    XmlWriteAsString(DocumentTags.gateway, System.Convert.ToInt32(gateway[0]) + "." + System.Convert.ToInt32(gateway[1]) + "." + System.Convert.ToInt32(gateway[2]) + "." + System.Convert.ToInt32(gateway[3]));
            }

            // Closes network_params, so the elements after this sit directly under controller.
            _xmlWriter.WriteEndElement();

            // With DHCP the code writes dns_state 0 and no server list. Without DHCP it writes
            // dns_state 1 and the server list only for a four-part DNS string; otherwise nothing
            // DNS-related is written.
            if (dns.Length == 4 || _currentDoc.IsEnableDHCP)
            {
                if (_currentDoc.IsEnableDHCP)
                {
                    XmlWriteAsString(DocumentTags.dns_state, "0");
                }
                else
                {
                    XmlWriteAsString(DocumentTags.dns_state, "1");
                }

                if (!_currentDoc.IsEnableDHCP)
                {
                    _xmlWriter.WriteStartElement(DocumentTags.dns_servers.ToString().ToLower());

                    if (dns.Length == 4)
                        XmlWriteAsString(DocumentTags.dns_server, System.Convert.ToInt32(dns[0]) + "." + System.Convert.ToInt32(dns[1]) + "." + System.Convert.ToInt32(dns[2]) + "." + System.Convert.ToInt32(dns[3]));

                    _xmlWriter.WriteEndElement();
                }
            }
            
            // Only the hash from the helper is written, never the plain password, and an empty
            // password omits the element.
            if (!string.IsNullOrEmpty(_currentDoc.CtrlPassword))
            {
                _xmlWriter.WriteStartElement(DocumentTags.password_protection.ToString().ToLower());
                XmlWriteAsString(DocumentTags.password, Md5CalculationHelper.GetMd5Hash(_currentDoc.CtrlPassword));
                _xmlWriter.WriteEndElement();
            }
            
            _xmlWriter.WriteEndDocument();
            _xmlWriter.Flush();
            _xmlWriter.Close();
            // A StringBuilder target makes the writer declare utf-16 in the XML declaration, and
            // every occurrence of that text is replaced with utf-8.
            return fullXml.Replace("utf-16", "utf-8");
        }

        protected void XmlWriteAsString(DocumentTags tag, string val)
        {
            var name = tag.ToString().ToLower();
            XmlWriteAsString(name, val);
        }
        protected void XmlWriteAsString(string name, string val)
        {
            _xmlWriter.WriteElementString(name, val);
        }
        static System.Security.Cryptography.MD5 _md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
    }
}
