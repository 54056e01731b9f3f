namespace FENTATIA.Model.Annotations
{
    using System;

    /// <summary>
    /// Indicates that the method constructs and formats strings using string format pattern
    /// This annotation will help ReSharper to report errors, code-completion hints etc. when working with such methods
    /// Example of use:
    /// <code>
    /// [StringFormatMethod("pattern")]
    /// public void Foo(string pattern, params object[] arguments) {...}
    /// </code>
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method,
        AllowMultiple = false, Inherited = true)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <summary>
        /// The argument names the method parameter that holds the format pattern, for example
        /// "pattern" in the usage above.
        /// </summary>
        public StringFormatMethodAttribute(string formatParameterName)
        {
            FormatParameterName = formatParameterName;
        }

        public string FormatParameterName { get; private set; }
    }


    /// <summary>
    /// <para>
    /// Indicates that marked parameter represents name of property/field/method in this class
    /// (passed as simple literal).
    /// This annotation will enable smart support for such params in refactoring and regular usages
    /// (parameter usage info and search), and code completion.
    /// </para>
    /// <para>
    /// Example:
    /// </para>
    /// <code>
    ///  [InvokerParameterName]
    ///  public void RaisePropertyChanged([InvokerParameterName]string propertyName)
    ///  {
    ///    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    ///  }
    /// </code>
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter,
        AllowMultiple = false, Inherited = true)]
    public sealed class InvokerParameterNameAttribute : Attribute { }

    /// <summary>
    /// <para>
    /// Indicates that the marked symbol should be localized or not.
    /// </para>
    /// <para>
    /// Example:
    /// <code>
    /// [LocalizationRequiredAttribute(true)]
    /// public class Foo {
    ///   private static string str = "my string"; // Warning: Localizable string
    /// }
    /// </code>
    /// </para>
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// With no argument, Required is true.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true) { }
        public LocalizationRequiredAttribute(bool required) { Required = required; }

        public bool Required { get; private set; }
    }

    /// <summary>
    /// Marks attribute/class that specifies what class could be set as parameter
    /// of this attribute/class
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute {
        /// <summary>
        /// Because it is marked with BaseTypeRequired(typeof(Attribute)) itself, this attribute is
        /// meant only for attribute classes.
        /// </summary>
        public BaseTypeRequiredAttribute([NotNull] Type baseType) {
            BaseType = baseType;
        }

        [NotNull] public Type BaseType { get; private set; }
    }

    /// <summary>
    /// Marks a publicly available API that is treated as used even without references.
    /// </summary>
    [MeansImplicitUse]
    public sealed class PublicAPIAttribute : Attribute {
        public PublicAPIAttribute() {}

        public PublicAPIAttribute([NotNull] string comment) {
            Comment = comment;
        }

        [NotNull] public string Comment { get; private set; }
    }

    /// <summary>
    /// Indicates that the marked parameter is handled during the call of the method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
    public sealed class InstantHandleAttribute : Attribute { }

    /// <summary>
    /// Indicates that the marked method is pure. That means, it doesn't change any state outside of itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public sealed class PureAttribute : Attribute { }

    #region 3rd party packages attributes
    /// <summary>
    /// The location-format attributes below are assembly-level and may repeat. The format string is
    /// not stored in a property; it is kept only as the constructor argument in assembly metadata.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute
    {
        public AspMvcAreaMasterLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// Same shape as the area master format: applies to the assembly, may repeat, and stores no
    /// property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute
    {
        public AspMvcAreaPartialViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// Same shape as the other area formats: applies to the assembly, may repeat, and stores no
    /// property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute
    {
        public AspMvcAreaViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// Non-area counterpart of the area master format, with the same assembly-level, repeatable
    /// shape.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcMasterLocationFormatAttribute : Attribute
    {
        public AspMvcMasterLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// Non-area counterpart of the area partial-view format, with the same assembly-level,
    /// repeatable shape.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcPartialViewLocationFormatAttribute : Attribute
    {
        public AspMvcPartialViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// Non-area counterpart of the area view format, with the same assembly-level, repeatable
    /// shape.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcViewLocationFormatAttribute : Attribute
    {
        public AspMvcViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// Applies to methods or parameters. Only the string overload sets AnonymousProperty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcActionAttribute : Attribute
    {
        public AspMvcActionAttribute() {}

        public AspMvcActionAttribute([NotNull] string anonymousProperty)
        {
            AnonymousProperty = anonymousProperty;
        }

        [NotNull] public string AnonymousProperty { get; private set; }
    }

    /// <summary>
    /// Applies to parameters only. Only the string overload sets AnonymousProperty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcAreaAttribute : PathReferenceAttribute {
        public AspMvcAreaAttribute() { }

        public AspMvcAreaAttribute([NotNull] string anonymousProperty) {
            AnonymousProperty = anonymousProperty;
        }

        [NotNull] public string AnonymousProperty { get; private set; }
    }
    #endregion
}
