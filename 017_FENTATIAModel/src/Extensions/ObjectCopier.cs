using System.Reflection;

namespace FENTATIA.Model.Extensions
{
     public static class ObjectCopier
    {
        /// <summary>
        /// The property list comes from dest's runtime type, so source must be at least that
        /// derived type or GetValue throws.
        /// </summary>
        public static void CopyFields<T>(this T dest, T source)
        {
            var type = dest.GetType();

            // NonPublic properties are included, so private state exposed through properties is
            // copied too; properties without a getter or setter, and indexers, are skipped.
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (var property in properties)
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0)
                    continue;

                // Values are assigned as they are, so reference-typed properties end up shared
                // between dest and source rather than cloned.
                property.SetValue(dest, property.GetValue(source, null));
            }
        }
          
    }
}
