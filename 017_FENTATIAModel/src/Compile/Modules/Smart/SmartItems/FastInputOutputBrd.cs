namespace FENTATIA.Model.Compile.Modules.Smart.SmartItems;

/// <summary>
/// Fast input/output channel of a glass dimmer's button; MaxForOneByte (255) means none, as the
/// module options hold it.
/// </summary>
public enum FastInputOutputBrd
{
    MaxForOneByte = 255
}

/// <summary>
/// Dimmer channel of a glass dimmer; MaxForOneByte (255) means none.
/// </summary>
public enum DimmerBrd
{
    MaxForOneByte = 255
}
