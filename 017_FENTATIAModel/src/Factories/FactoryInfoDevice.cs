/*
 * Creates InfoDevice connection records for a device model that is reached either by IPAddress or
 * by host name. The overloads that take a display name set a fixed port, user name and password,
 * and the short ones also set a built-in file path and file name chosen by model family. UWP23WEB
 * forms one family, and SH2WEB24, SB2WEB24, SA2WEB24, SBP2WEB24 and UWP30RSEXXX form the other.
 * The overloads with filePath and fileName copy the caller's values instead. A model outside both
 * families yields null. The protocol argument gates some overloads: the IP-address ones with a
 * name need a protocol other than None, while the last two need exactly None.
 */
using System.Net;
using FENTATIA.Model.Management.Common.Device;
using CommunicationProtocol = FENTATIA.Model.WorkSpace.Device.CommunicationProtocol;
using ModelNames = FENTATIA.Model.WorkSpace.Device.ModelNames;

namespace FENTATIA.Model.Factories
{
	/// <summary>
	/// Stateless; each call builds a new InfoDevice or returns null.
	/// </summary>
	public static class FactoryInfoDevice
	{
		public static InfoDevice GetInfoDevice(ModelNames modelName, IPAddress ipAddress, CommunicationProtocol protocol, string name)
		{
			// With protocol None no record is built; the two overloads at the end apply the
			// opposite test.
			if (protocol == CommunicationProtocol.None)
			{
				return null;
			}

			InfoDevice info = null;
			// The two model checks are separate ifs rather than else-if, but no model appears in
			// both lists, so at most one assignment runs.
			if (modelName == ModelNames.UWP23WEB)
			{
                // This initializer sets IpAddress but leaves HostName and Protocol unset.
                info = new InfoDevice() { IpAddress = ipAddress, ModelName = modelName, Name = name, Port = 52326,
											UserName = "modbususer", Password = "", FilePath = "/var/sftpuser/modbususer/driver", FileName = "ModbusTCP_Map_sxweb.xml"};
			}
            if (modelName == ModelNames.SH2WEB24 || modelName == ModelNames.SB2WEB24 || modelName == ModelNames.SA2WEB24 || modelName == ModelNames.SBP2WEB24 || modelName == ModelNames.UWP30RSEXXX)
            {
                info = new InfoDevice() { IpAddress = ipAddress, ModelName = modelName, Name = name, Port = 52326,
                                            UserName = "modbususer", Password = "", FilePath = "/var/smart_dupline/actual_config/installation.zip", FileName = "installation_driver.xml" };
            }

            // Null when the model is in neither family.
            return info;
		}


		/// <summary>
		/// Same as the first overload, except that the caller's filePath and fileName replace the
		/// built-in ones for both families.
		/// </summary>
		public static InfoDevice GetInfoDevice(ModelNames modelName, IPAddress ipAddress, CommunicationProtocol protocol, string name, string filePath, string fileName)
		{
			if (protocol == CommunicationProtocol.None)
			{
				return null;
			}

			InfoDevice info = null;
			if (modelName == ModelNames.UWP23WEB)
			{
				info = new InfoDevice() { IpAddress = ipAddress, ModelName = modelName, Name = name, Port = 52326, UserName = "modbususer", Password = "", FilePath = filePath, FileName = fileName };
			}
            if (modelName == ModelNames.SH2WEB24 || modelName == ModelNames.SB2WEB24 || modelName == ModelNames.SA2WEB24 || modelName == ModelNames.SBP2WEB24 || modelName == ModelNames.UWP30RSEXXX)
            {
                info = new InfoDevice() { IpAddress = ipAddress, ModelName = modelName, Name = name, Port = 52326, UserName = "modbususer", Password = "", FilePath = filePath, FileName = fileName };
            }


            return info;
		}

		
		/// <summary>
		/// Host-name counterpart of the first overload; protocol is accepted but never checked, so
		/// a record is built even for None.
		/// </summary>
		public static InfoDevice GetInfoDevice(ModelNames modelName, string hostName, CommunicationProtocol protocol, string name)
		{
			InfoDevice info = null;
			if (modelName == ModelNames.UWP23WEB)
			{
                info = new InfoDevice() {
                                          HostName = hostName,
                                          ModelName = modelName,
                                          Name = name,
                                          Port = 52326,
                                          UserName = "modbususer",
                                          Password = "",
                                          FilePath = "/var/sftpuser/modbususer/driver",
                                          FileName = "ModbusTCP_Map_sxweb.xml"
                                       };
			}
            if (modelName == ModelNames.SH2WEB24 || modelName == ModelNames.SB2WEB24 || modelName == ModelNames.SA2WEB24 || modelName == ModelNames.SBP2WEB24 || modelName == ModelNames.UWP30RSEXXX)
            {
                info = new InfoDevice()
                {
                                          HostName = hostName,
                                          ModelName = modelName,
                                          Name = name,
                                          Port = 52326,
                                          UserName = "modbususer",
                                          Password = "",
                                          FilePath = "/var/smart_dupline/actual_config/installation.zip",
                                          FileName = "installation_driver.xml"
                                       };
            }

            return info;
		}

		/// <summary>
		/// Host-name counterpart of the filePath/fileName overload; protocol is again unchecked,
		/// and an unknown model still gives null.
		/// </summary>
		public static InfoDevice GetInfoDevice(ModelNames modelName, string hostName, CommunicationProtocol protocol, string name, string filePath, string fileName)
		{
			InfoDevice info = null;
			if (modelName == ModelNames.UWP23WEB)
			{
				info = new InfoDevice()
				{
					HostName = hostName,
					ModelName = modelName,
					Name = name,
					Port = 52326,
					UserName = "modbususer",
					Password = "",
					FilePath = filePath,
					FileName = fileName
				};
			}
            if (modelName == ModelNames.SH2WEB24 || modelName == ModelNames.SB2WEB24 || modelName == ModelNames.SA2WEB24 || modelName == ModelNames.SBP2WEB24 || modelName == ModelNames.UWP30RSEXXX)
            {
                info = new InfoDevice()
                {
                    HostName = hostName,
                    ModelName = modelName,
                    Name = name,
                    Port = 52326,
                    UserName = "modbususer",
                    Password = "",
                    FilePath = filePath,
                    FileName = fileName
                };
            }

            return info;
		}


		/// <summary>
		/// A call passing two strings after protocol resolves to this overload, not the one with a
		/// name, and the strings are taken as filePath and fileName. Unlike the overloads above, it
		/// accepts every model, sets no port or credentials, and copies only model, address,
		/// protocol and file location.
		/// </summary>
		public static InfoDevice GetInfoDevice(ModelNames modelName, IPAddress ipAddress, CommunicationProtocol protocol, string filePath, string fileName)
		{
			// Any protocol other than None returns null.
			if (protocol != CommunicationProtocol.None)
			{
				return null;
			}

			// Protocol is always None when it is stored here.
			return new InfoDevice() { ModelName = modelName, IpAddress = ipAddress, Protocol = protocol, FilePath = filePath, FileName = fileName };
		}


		/// <summary>
		/// Host-name version of the previous overload, with the same rule that only None is
		/// accepted.
		/// </summary>
		public static InfoDevice GetInfoDevice(ModelNames modelName, string hostName, CommunicationProtocol protocol, string filePath, string fileName)
		{
			if (protocol != CommunicationProtocol.None)
			{
				return null;
			}

			return new InfoDevice() { ModelName = modelName, HostName = hostName, Protocol = protocol, FilePath = filePath, FileName = fileName };
		}
	}
}
