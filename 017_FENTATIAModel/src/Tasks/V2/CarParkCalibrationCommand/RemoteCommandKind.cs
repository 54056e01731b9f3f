namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand
{
    /// <summary>
    /// What a car-park request asks for; it decides what the task publishes when the reply comes.
    /// </summary>
    public enum RemoteCommandKind
    {
        ClearAllRequests,
        ResetSmartDuplineErrorsCounter,
        SmartDupline,
        EchoArray,
        EchoImage,
        EchoMask,
        AllGraphs,
        LaneSensorAboveMode,
        SetEchoMask,
        ModuleDiagnostic,
        RefreshData,
        WriteData,
        V8ReadSensorData,
        V8WriteSensorData,
        V8ReadSensorDiagnostic,
        V8ReadPeakData,
        V8ReadChartData,
        V8CalibrateSensor,
        V8SendReference,
        V8SmartDupline
    }
}
