using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Factories
{
    /// <summary>
    /// Creates the elements of the installation (the older element generation) from instance
    /// parameters: a location for a LocationInstanceParameter, else a module by its part number,
    /// through the GetNewInstance(InstanceParameter) of the module class named PN and the part
    /// number (letters and digits only, e.g. "B4X_LS4_U" is PNB4XLS4U). Activties is the program's
    /// calendar activity factory, set at start.
    /// </summary>
    public static class FactoryMain
    {
        private static readonly Lazy<IDictionary<string, MethodInfo>> ModuleBuilders = new Lazy<IDictionary<string, MethodInfo>>(() =>
            typeof(Core.Module).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(Core.Module).IsAssignableFrom(t) && t.Name.StartsWith("PN"))
                .Select(t => t.GetMethod("GetNewInstance", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(InstanceParameter) }, null))
                .Where(m => m != null)
                .GroupBy(m => m.DeclaringType.Name.Substring(2))
                .ToDictionary(g => g.Key, g => g.First()));

        public static IActivityFactory Activties { get; set; }

        public static IModule GetModule(InstanceParameter instParam)
        {
            var key = new string((instParam.PartNumber ?? string.Empty).Where(char.IsLetterOrDigit).ToArray());
            if (!ModuleBuilders.Value.TryGetValue(key, out var builder))
                return null;
            var module = builder.Invoke(null, new object[] { instParam }) as IModule;
            if (module is AbstractElement element && !string.IsNullOrEmpty(instParam.UserSelectedName))
                element.Name = instParam.UserSelectedName;
            return module;
        }

        public static Interfaces.IElement GetElement(InstanceParameter instParam)
        {
            if (instParam is LocationInstanceParameter locParam)
                return GetLocation(locParam);
            return GetModule(instParam);
        }

        private static ILocation GetLocation(LocationInstanceParameter instParam)
        {
            var location = instParam.Uid.HasValue
                ? new Location(instParam.Family, instParam.Uid.Value, instParam.PartNumber)
                : new Location(instParam.PartNumber);
            if (!instParam.Uid.HasValue && instParam.Family != ElementFamilies.Undefined)
                location.SetLocationFamily(instParam.Family);
            if (!string.IsNullOrEmpty(instParam.UserSelectedName))
                location.Name = instParam.UserSelectedName;
            location.Parent = instParam.Location;
            return location;
        }
    }
}
