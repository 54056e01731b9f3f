/*
 * Runs BACnet network discovery and builds device descriptions, with OnProcessToken dispatching
 * each token to its handler. A StartDiscoveryRequest looks up the interface's IPv4 mask for the
 * given address, sets up a shared BACnetStack and sweeps the network three times. For each newly
 * seen address it reads the object name, model name and firmware, builds an InfoDevice, and closes
 * the ports at the end. Legacy entries are handed to InfoDeviceLegacy, and the list is filtered by
 * the requested model names and discovery type before it is returned. A GetFullInfoDeviceRequest
 * checks the model against a supported set and asks FactoryInfoDevice for a full InfoDevice over
 * SFTP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Discovery.BACnet;
using FENTATIA.Model.Management.Discovery.Tokens.Request;
using FENTATIA.Model.Management.Discovery.Tokens.Response;
using FENTATIA.IO.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Factories;

using NLog;
using FENTATIA.Model.WorkSpace.Device;
using FENTATIA.Model.Common.Bacnet;

namespace FENTATIA.Model.Management.Discovery
{
  public class DiscoveryManager : Manager
  {
    private static readonly Logger _logger;
    private IPAddress _ipAddress;
    /// <summary>
    /// Number of network sweeps per discovery. Results of all sweeps are merged into one list, and
    /// an address already in it is skipped.
    /// </summary>
    private const int NumberOfDiscovery = 3;
    
    /// <summary>
    /// Created on the first discovery and reused by later ones. Its ports are closed after every
    /// discovery, in the finally block.
    /// </summary>
    private BACnetStack _bacStack;
    /// <summary>
    /// Nothing in this class adds to this list; OnReset resets each entry and then empties it.
    /// </summary>
    private readonly IList<BACnetDevice> _bacnetDeviceList;

    public static DiscoveryManager Instance { get; private set; }

    /// <summary>
    /// Sets up the shared logger and creates the Instance singleton. The public constructor still
    /// allows separate instances to be made.
    /// </summary>
    static DiscoveryManager()
    {
      _logger = LogManager.GetCurrentClassLogger();

      if (Instance == null)
      {
        Instance = new DiscoveryManager();
      }
    }

    public DiscoveryManager()
    {
      this._bacnetDeviceList = new List<BACnetDevice>();
    }

    /// <summary>
    /// Chooses the handler by request type. Any other token type gets a null response.
    /// </summary>
    protected override TokenResponse OnProcessToken(TokenRequest token)
    {
      if (token is StartDiscoveryRequest)
      {
        return OnProcessTokenStartDiscoveryRequest(token as StartDiscoveryRequest);
      }

      if (token is GetFullInfoDeviceRequest)
      {
        return OnProcessTokenGetFullInfoDeviceRequest(token as GetFullInfoDeviceRequest);
      }

      return null;
    }

    /// <summary>
    /// A missing request or missing InfoDevice yields a response with a null device and an empty
    /// status. The status is only non-empty when the model is rejected.
    /// </summary>
    private static TokenResponse OnProcessTokenGetFullInfoDeviceRequest(GetFullInfoDeviceRequest request)
    {
      if (request == null)
      {
        return new GetFullInfoDeviceResponse(null, null, string.Empty);
      }

      if (request.InfoDevice == null)
      {
        return new GetFullInfoDeviceResponse(request, null, string.Empty);
      }

      var info = request.InfoDevice;
      var list = new[] {ModelNames.SH2WEB24, ModelNames.SB2WEB24, ModelNames.SA2WEB24, ModelNames.SBP2WEB24, ModelNames.SBP2CPY24, ModelNames.UWP30RSEXXX};
      // NONE passes this check, so a legacy device with no recognised model is accepted. VMUCEM is
      // recognised by discovery but is absent from the list, so it is rejected here with a
      // localized status.
      if (info.ModelName != ModelNames.NONE && !list.Contains(info.ModelName))
      {
        var status = LogsLabels.DiscoveryManagerDeviceIncorrect.Localize();
        LogController.AddLogWarn(_logger, status, "Model", "DiscoveryManager");
        return new GetFullInfoDeviceResponse(request, null, status);
      }

      InfoDevice newInfoDevice = null;
      // The path-less factory overload is used only when both path and name are empty. If either
      // one is set, both are passed, even if the other is empty.
      if (string.IsNullOrEmpty(info.FilePath) && string.IsNullOrEmpty(info.FileName))
      {
        newInfoDevice = FactoryInfoDevice.GetInfoDevice(info.ModelName, info.IpAddress, CommunicationProtocol.Sftp, info.Name);
      }
      else
      {
        newInfoDevice = FactoryInfoDevice.GetInfoDevice(info.ModelName, info.IpAddress, CommunicationProtocol.Sftp, info.Name,
          info.FilePath, info.FileName);
      }

      return new GetFullInfoDeviceResponse(request, newInfoDevice, string.Empty);
    }

    /// <summary>
    /// Returns null when the request is null or when its address is not one of the interface's
    /// unicast addresses. It returns a warning response when the interface or address is missing.
    /// </summary>
    private TokenResponse OnProcessTokenStartDiscoveryRequest(StartDiscoveryRequest request)
    {
      if (request == null)
      {
        return null;
      }

      if (request.Net == null || request.IpAddress == null)
      {
        LogController.AddLogWarn(_logger, LogsLabels.DiscoveryManagerNetCardNotSetted.Localize(), "Model", "DiscoveryManager");
        return new StartDiscoveryResponse(request, null, LogsLabels.DiscoveryManagerNetCardNotSetted.Localize());
      }

      _ipAddress = request.IpAddress;

      // The mask comes from the interface entry whose address equals the request address. An
      // address that is not on this interface ends the request before the stack is touched.
      var ipAddrInfo = request.Net.GetIPProperties().UnicastAddresses.SingleOrDefault(p => Equals(p.Address, request.IpAddress));

      if (ipAddrInfo == null)
      {
        return null;
      }

      var netMask = ipAddrInfo.IPv4Mask;

      if (this._bacStack == null)
      {
        this._bacStack = new BACnetStack();
      }

      var listDevice = new List<InfoDevice>();

      try
      {
        this._bacStack.Setup(this._ipAddress, netMask);

        for (var i = 0; i < NumberOfDiscovery; i++)
        {
          // Results are read from the static BACnetData.Devices by index d. The same index is
          // passed to the property reads below, so each read targets that entry.
          this._bacStack.GetDevices(1000);

          // An empty sweep logs a warning and moves on to the next sweep. Three empty sweeps give
          // an empty list.
          if (BACnetData.Devices.Count == 0)
          {
            LogController.AddLogWarn(_logger, LogsLabels.DiscoveryManagerNoDevicesFound.Localize(), "Model", "DiscoveryManager");
            continue;
          }

          for (var d = 0; d < BACnetData.Devices.Count; d++)
          {
            var dev = BACnetData.Devices[d];
            // Skips addresses already collected, whether from an earlier sweep or from this one.
            // This way the three property reads happen once per address.
            if (!listDevice.Any(d1 => Equals(d1.IpAddress, dev.ServerEP.Address)))
            {
              // Each of these reads returns an empty string when the read fails or the value is
              // not a character string.
              var name = this.GetObjectName(d, dev.Instance);
              var modelName = this.GetModelName(d, dev.Instance);
              var firmware = this.GetFirmware(d, dev.Instance);

              // Defaults are legacy, invalid and NONE. Any known model name found as a substring
              // clears legacy and sets valid, and when several match, the last check wins. An
              // empty model string stays NONE, legacy and invalid.
              var isLegacy = true;
              var isValid = false;
              var modelTemp = ModelNames.NONE;
              if (modelName.Contains(ModelNames.VMUCEM.ToString()))
              {
                modelTemp = ModelNames.VMUCEM;
                isLegacy = false;
                isValid = true;
              }
              if (modelName.Contains(ModelNames.SH2WEB24.ToString()))
              {
                modelTemp = ModelNames.SH2WEB24;
                isLegacy = false;
                isValid = true;
              }
              if (modelName.Contains(ModelNames.SB2WEB24.ToString()))
              {
                modelTemp = ModelNames.SB2WEB24;
                isLegacy = false;
                isValid = true;
              }
              if (modelName.Contains(ModelNames.SBP2CPY24.ToString()))
              {
                modelTemp = ModelNames.SBP2CPY24;
                isLegacy = false;
                isValid = true;
              }
              if (modelName.Contains(ModelNames.SBP2CPY24.ToString()))
              {
                modelTemp = ModelNames.SBP2CPY24;
                isLegacy = false;
                isValid = true;
              }
              if (modelName.Contains(ModelNames.SBP2WEB24.ToString()))
              {
                modelTemp = ModelNames.SBP2WEB24;
                isLegacy = false;
                isValid = true;
              }
              if (modelName.Contains(ModelNames.SA2WEB24.ToString()))
              {
                modelTemp = ModelNames.SA2WEB24;
                isLegacy = false;
                isValid = true;
              }
              if (modelName.Contains(ModelNames.UWP30RSEXXX.ToString()))
              {
                modelTemp = ModelNames.UWP30RSEXXX;
                isLegacy = false;
                isValid = true;
              }

              var curInfo = new InfoDevice { IpAddress = dev.ServerEP.Address, ModelName = modelTemp, Firmware = firmware, IsLegacy = isLegacy, IsValid = isValid };
              // The object name is a ';'-separated record: field 0 is the name, 1 the MAC, 2 the
              // DHCP flag and 5 the project path. Fields 3 and 4 are not read. Split always
              // returns at least one element, so an empty name gives Name "".
              var parts = name.Split(';');
              if (parts.Length >= 1)
              {
                curInfo.Name = parts[0];
                // Names of the five web models are Base64-decoded. UWP30RSEXXX, VMUCEM and NONE
                // keep the raw text.
                switch (curInfo.ModelName)
                {
                  case ModelNames.SB2WEB24:
                  case ModelNames.SH2WEB24:
                  case ModelNames.SBP2CPY24:
                  case ModelNames.SBP2WEB24:
                  case ModelNames.SA2WEB24:
                    curInfo.Name = parts[0].ConvertFromBase64String();
                    break;
                  default:
                    curInfo.Name = parts[0];
                    break;
                }
              }
              if (parts.Length >= 2)
              {
                curInfo.MacAddress = parts[1];
              }
              if (parts.Length >= 3)
              {
                // Any value other than "0" counts as DHCP, including an empty field.
                curInfo.IsDhcp = parts[2] != "0";
              }
              if (parts.Length >= 6)
              {
                var projectPath = parts[5];
                if (!string.IsNullOrEmpty(projectPath))
                {
                  // Splits the project path into file name and directory, with backslashes turned
                  // into forward slashes. With Windows separators, dir\sub\a.prj gives FileName
                  // a.prj and FilePath dir/sub.
                  curInfo.FileName = System.IO.Path.GetFileName(projectPath).Replace('\\', '/');
                  curInfo.FilePath = System.IO.Path.GetDirectoryName(projectPath).Replace('\\', '/');
                }
              }

              if (!listDevice.Any(d1 => Equals(d1.IpAddress, curInfo.IpAddress)))
              {
                listDevice.Add(curInfo);
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        // Any failure during setup or the sweeps shows an error dialog and logs the exception.
        // Devices collected before the failure are kept and processing continues.
        Configurations.ConfigurationModel.DialogHelper.ShowDialogError(FENTATIA.Localization.Keys.Controller.UserMessages.ActionResults.Discovery.Network.DiscoveryFailedPleaseRefresh, DialogChoices.Yes);
        LogController.AddLogError(_logger, FENTATIA.Localization.Keys.Controller.UserMessages.ActionResults.Discovery.Network.DiscoveryFailed, new[] { "Model", "DiscoveryManager" }, e);
      }
      finally
      {
        // Runs on success and on failure. The stack object itself is kept for the next request.
        this._bacStack.ClosePorts();
      }

      try
      {
        // Legacy devices are passed to InfoDeviceLegacy.UpdateDevices. Any exception from it is
        // swallowed, so the discovery result is still returned.
        if (listDevice.Any(d => d.IsLegacy))
        {
          var devices = listDevice.Where(d => d.IsLegacy).ToList();

          var model = new InfoDeviceLegacy();
          model.UpdateDevices(devices);
        }
      }
      catch
      {
      }

      // Filtrage par DiscoverType
      if (request.ModelName.Where(c => c == ModelNames.SB2WEB24 ||
                                       c == ModelNames.SH2WEB24 ||
                                       c == ModelNames.SBP2WEB24 ||
                                       c == ModelNames.SA2WEB24 ||
                                       c == ModelNames.UWP30RSEXXX).Any() &&
                                       request.DiscoverType == DiscoverType.NetWork)
      {
        // si légacy + web > toutes les légacy (modelename not found) + ceux demandés
        var legacyWebDevice = listDevice.Where(d => d.IsLegacy && d.ModelName == ModelNames.NONE).ToList();
        // Example: a NetWork request for SH2WEB24 that finds a legacy NONE device, an SH2WEB24 and
        // a VMUCEM returns the legacy device and the SH2WEB24. The VMUCEM is dropped.
        var webDevices = listDevice.Where(d => request.ModelName.Contains(d.ModelName)).ToList();

        listDevice = legacyWebDevice;
        listDevice.AddRange(webDevices);

        // IsConnectionAllowed is computed only in this branch. The other branch leaves it
        // untouched.
        SetConnectionAllowed(listDevice);
      }
      else
      {
        // Keeps only the requested models. Legacy devices have model NONE, so they survive only if
        // NONE is requested.
        listDevice = listDevice.Where(d => request.ModelName.Contains(d.ModelName)).ToList();
      }

      // The status reads as completed even when the sweep loop failed and was caught above.
      return new StartDiscoveryResponse(request, listDevice, LogsLabels.DiscoveryManagerCompleted.Localize());
    }

    /// <summary>
    /// Uses the text after the first space of the firmware string as the controller version. For
    /// example, "V 1.2.3" gives "1.2.3", and a string without spaces is used whole, including ""
    /// after a failed read.
    /// </summary>
    private void SetConnectionAllowed(IEnumerable<InfoDevice> listInfoDevice)
    {
      foreach (var curInfo in listInfoDevice)
      {
        var controllerVersion = curInfo.Firmware.Contains(' ') ? curInfo.Firmware.Split(' ')[1] : curInfo.Firmware;
        curInfo.IsConnectionAllowed = CurInstallation.CurrentToolVersion.IsCompatibleImageVersionForControllerFinderWindow(controllerVersion);
      }
    }

    /// <summary>
    /// Reads one property of the device at the given index, passing -1 as the array index. Only a
    /// character-string value is returned; a failed read or any other tag gives "".
    /// </summary>
    private string GetPropFromObject(int deviceIndex, uint objinst, BACnetEnums.BACNET_OBJECT_TYPE objtype, BACnetEnums.BACNET_PROPERTY_ID propid)
    {
      var Property = new Property();

      if (!this._bacStack.SendReadProperty(deviceIndex, objinst, -1, objtype, propid, Property))
        return "";

      if (Property.Tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING)
        return Property.ValueString;

      return "";
    }

    private string GetFirmware(int deviceIndex, uint objinst)
    {
      return this.GetPropFromObject(deviceIndex, objinst, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, BACnetEnums.BACNET_PROPERTY_ID.PROP_FIRMWARE_REVISION);
    }

    private string GetModelName(int deviceIndex, uint objinst)
    {
      return this.GetPropFromObject(deviceIndex, objinst, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, BACnetEnums.BACNET_PROPERTY_ID.PROP_MODEL_NAME);
    }

    private string GetObjectName(int deviceIndex, uint objinst)
    {
      return this.GetPropFromObject(deviceIndex, objinst, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, BACnetEnums.BACNET_PROPERTY_ID.PROP_OBJECT_NAME);
    }

    /// <summary>
    /// Resets each cached device before clearing the list.
    /// </summary>
    protected override void OnReset()
    {
      foreach (var device in _bacnetDeviceList)
      {
        device.Reset();
      }

      _bacnetDeviceList.Clear();
    }
  }

  /// <summary>
  /// Plain data holder for a device's identity, publication flag and address. Its Modbus device
  /// list and Modbus TCP settings can only be set inside this assembly.
  /// </summary>
  public class MappedDevice
  {
    public string ObjectName { get; set; }

    public ModelNames ModelName { get; set; }

    public string FirmwareRevision { get; set; }

    public string ApplicationSoftwareVersion { get; set; }

    public bool IsPublished { get; set; }

    public IPAddress Ip { get; set; }

    public IList<DeviceModbus> ListDevicesModbus { get; internal set; }

    public ConfModbusTcp ConfModbusTcp { get; internal set; }
  }
}
