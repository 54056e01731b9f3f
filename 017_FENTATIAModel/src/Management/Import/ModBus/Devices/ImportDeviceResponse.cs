namespace FENTATIA.Model.Management.Import.ModBus.Devices
{
    /// <summary>
    /// Result of an ImportDevicesRequest: the error text when the device could not be read, and
    /// whether its Modbus TCP is enabled (no value when the driver file does not say).
    /// </summary>
    public class ImportDeviceResponse : TokenResponse
    {
        public ImportDeviceResponse(TokenRequest request, string error, bool? isEnableTcp) : base(request)
        {
            Error = error;
            IsEnableTcp = isEnableTcp;
        }

        public string Error { get; }

        public bool? IsEnableTcp { get; }
    }
}
