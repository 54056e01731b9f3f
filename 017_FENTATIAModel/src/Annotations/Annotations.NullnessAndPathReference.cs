using System;

namespace FENTATIA.Model.Annotations
{
    /// <summary>
    /// Marks a value that may be null, so its users check it first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Delegate | AttributeTargets.Field)]
    public sealed class CanBeNullAttribute : Attribute { }

    /// <summary>
    /// Marks a value that is never null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Delegate | AttributeTargets.Field)]
    public sealed class NotNullAttribute : Attribute { }

    /// <summary>
    /// Marks an attribute whose targets count as used even where nothing refers to them.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class MeansImplicitUseAttribute : Attribute { }

    /// <summary>
    /// Marks a parameter or property holding a path relative to a base path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class PathReferenceAttribute : Attribute
    {
        public PathReferenceAttribute() { }

        public PathReferenceAttribute([PathReference] string basePath)
        {
            BasePath = basePath;
        }

        [NotNull] public string BasePath { get; private set; }
    }
}
