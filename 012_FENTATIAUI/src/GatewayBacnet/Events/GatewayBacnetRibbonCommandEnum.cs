namespace FENTATIA.UI.GatewayBacnet.Events
{
    /// <summary>
    /// Gateway bacnet Ribbon Commands Enum
    /// </summary>
    public enum GatewayBacnetRibbonCommandEnum
    {
        Check,
        ReportPdf,
        ReportEde,
    }
}
