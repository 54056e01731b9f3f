/*
 * Declares an internal source that returns customization info keyed by string.
 */
namespace FENTATIA.Model.Customizations  {
    internal interface ICustomizationInfoDataProvider {
        System.Collections.Generic.IDictionary<string, CustomizationInfo> GetCustomizationsInfo();
    }
}
