namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    /// <summary>
    /// The temperature scale the template's other-settings step selects (the settings' TemperatureScale:
    /// 0 Celsius, 1 Fahrenheit, as the current project's step reads it).
    /// </summary>
    public enum TemperatureColorChange
    {
        Celsius = 0,
        Fahrenheit = 1
    }
}
