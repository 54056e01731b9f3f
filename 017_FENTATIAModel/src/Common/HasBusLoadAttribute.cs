using System;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Marks a module class that puts a load on the bus (it sets its BusLoad).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class HasBusLoadAttribute : Attribute
    {
    }
}
