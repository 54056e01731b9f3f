/*
 * Builds line-based XML-style text for a function object of type T. Call Setup with the function,
 * then GetSerialized, which runs the subclass's OnGetSerialized to append elements to one shared
 * StringBuilder through the AddTag helpers. Setup empties that builder before it stores the
 * function and calls the OnSetup hook. GetSerialized returns the builder itself rather than its
 * text.
 */
using System.Globalization;
using System.Text;

namespace FENTATIA.Model.Serializations.Parameters.v2
{
    public abstract class BaseParamSerializer<T> : FunctionConfiguration.v2.IPredefinedSerializer
        where T : PredefinedFunctions.FnBase
    {
        /// <summary>
        /// Holds the function given to the most recent Setup call and stays null until Setup runs.
        /// </summary>
        protected T Fx { get; private set; }
        protected const string TagParam = "param_v2";
        protected const string TagUserName = "user_name";
        protected const string TagSystemName = "system_name";
        protected const string TagMemoryPaths = "memory_paths";
        protected const string TagMemoryPath = "memory_path";
        protected const string TagMinValue = "min_value";
        protected const string TagMaxValue = "max_value";
        protected const string TagMeasureUnit = "measure_unit";
        protected const string TagObjectId = "object_id";
        protected const string TagEditorType = "editor_type";
        protected const string TagBacnetData = "bacnet_data";
        protected const string TagValue = "value";

        protected abstract void OnGetSerialized();

        protected StringBuilder SerializedContent { get; private set; }
        public BaseParamSerializer()
        {
            SerializedContent = new StringBuilder();
        }

        public void Setup(T fnBase)
        {
            // Clearing lets one serializer be reused, so output from a previous function does not
            // stay in front of the new output.
            if (SerializedContent != null)
                SerializedContent.Clear();

            Fx = fnBase;
            OnSetup();
        }

        protected virtual void OnSetup() { }

        public StringBuilder GetSerialized()
        {
            // Calling this twice without a Setup in between appends the subclass output a second
            // time, because nothing clears the builder here.
            OnGetSerialized();
            return SerializedContent;
        }

        public void AddTagWithContent(string tagName, string tagContent)
        {
            SerializedContent.AppendLine("<" + tagName + ">" + tagContent + "</" + tagName + ">");
        }

        public void AddTagWithContent(string tagName, int tagContent)
        {
            SerializedContent.AppendLine("<" + tagName + ">" + tagContent.ToString() + "</" + tagName + ">");
        }

        public void AddTagWithContent(string tagName, double tagContent)
        {
            // Invariant culture keeps '.' as the decimal separator, so 2.5 is written as 2.5 under
            // any machine locale.
            SerializedContent.AppendLine("<" + tagName + ">" + tagContent.ToString(CultureInfo.InvariantCulture) + "</" + tagName + ">");
        }

        public void AddTagOpen(string tagName)
        {
            SerializedContent.AppendLine("<" + tagName + ">");
        }

        public void AddTagClose(string tagName)
        {
            SerializedContent.AppendLine("</" + tagName + ">");
        }
    }
}
