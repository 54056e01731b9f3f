using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using FENTATIA.Assets;
using FENTATIA.Assets.Commands;
using FENTATIA.Memento;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.Assets
{
    /// <summary>
    /// Defines an <see cref="AssetRtcActivityCommands"/> represents an asset for rtc activity commands
    /// </summary>
    public class AssetRtcActivityCommands : AssetObject
    {
        #region FIELDS
        /// <summary>
        /// This type key is passed to the base constructor, which ties the asset to its kind.
        /// Changing it changes how already stored assets of this kind are identified.
        /// </summary>
        private const string RtcActivityCommands = "RtcActivityCommands";
        private IList<OptionCommand> _commands;
        #endregion

        #region CTR
        /// <summary>
        /// Initialize a new instance of the <see cref="AssetRtcActivityCommands" /> class.
        /// </summary>
        /// <param name="name">The name for the asset</param>
        /// <param name="isPersistent">Flag indicating whether the asset is persistent or not</param>
        /// <param name="canCopy">Flag indicating whether the asset can be copied or not</param>
        public AssetRtcActivityCommands(string name, bool isPersistent, bool canCopy = false)
            : base(name, RtcActivityCommands, isPersistent, canCopy)
        {
            // The list is created here so that AddCommand, GetCommands and ClearCommands can run
            // before any text has been loaded.
            _commands = new List<OptionCommand>();
        }
        #endregion

        #region BASE CLASS OVERRIDES
        /// <summary>
        /// Create an object Memento
        /// </summary>
        /// <returns>The created memento</returns>
        public override Memento.Memento CreateMemento()
        {
            // No memento is produced, so this asset takes no part in memento-based undo.
            return null;
        }

        /// <summary>
        /// Set the object state from the given memento
        /// </summary>
        /// <param name="mem">The memento from which to set the state</param>
        public override void SetMemento(Memento.Memento mem)
        {
        }

        /// <summary>
        /// Clean all the live data fields
        /// </summary>
        public override void LiveDataClean()
        {
        }

        /// <summary>
        /// Stores the data in the live data fields to the class object data 
        /// </summary>
        public override void LiveDataStore()
        {
        }

        /// <summary>
        /// Gets the asset as a string ready to be saved 
        /// </summary>
        /// <returns>The <see cref="Asset"/> as a string ready to be saved</returns>
        public override string GetAsFormattedText()
        {
            // TypeNameHandling.All writes a "$type" entry for every object and collection. The
            // derived OptionCommand types can then be rebuilt when the text is read back.
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
            return JsonConvert.SerializeObject(_commands, settings);
        }

        /// <summary>
        /// Set an <see cref="Asset"/> from the given formatted text
        /// </summary>
        /// <param name="encodedSource">The formatted text from which to set the asset</param>
        public override void SetFromFormattedText(string encodedSource)
        {
            // The asset is marked as holding data before parsing starts. If the text turns out to
            // be invalid, the flag is still set.
            State = State | AssetState.DataSet;

            if (_commands != null)
            {
                _commands.Clear();
            }
            else
            {
                _commands = new List<OptionCommand>();
            }

            // Blank or empty text skips the type check. It still goes on to the deserializer
            // below.
            if (!string.IsNullOrWhiteSpace(encodedSource))
            {
                EnsureKnownTypeNames(encodedSource);
            }

            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
            // This replaces the list that was cleared above. A JSON "null" or blank text leaves an
            // empty list, so a later AddCommand, GetCommands or ClearCommands still works.
            _commands = JsonConvert.DeserializeObject<List<OptionCommand>>(encodedSource, settings) ?? new List<OptionCommand>();
        }

        /// <summary>
        /// Save the <see cref="Asset"/> data into the given asset
        /// </summary>
        protected override void OnSave()
        {
        }
        #endregion

        #region PUBLIC FUNCTIONS
        /// <summary>
        /// Adds a <see cref="OptionCommand"/>
        /// </summary>
        /// <param name="cmd">The <see cref="OptionCommand"/> to add</param>
        public void AddCommand(OptionCommand cmd)
        {
            // Null and duplicate commands are stored as given. Nothing here rejects them.
            _commands.Add(cmd);
        }

        /// <summary>
        /// Gets the command
        /// </summary>
        /// <returns>The asset command</returns>
        public override AssetCommand GetCommand()
        {
            return null;
        }

        /// <summary>
        /// Gets the commands
        /// </summary>
        /// <returns>The commands</returns>
        public IList<OptionCommand> GetCommands()
        {
            // Returns a copy, so callers who change the returned list leave the stored commands
            // untouched.
            return _commands.ToList();
        }

        /// <summary>
        /// Clears the collected commands
        /// </summary>
        public void ClearCommands()
        {
            _commands.Clear();
        }
        #endregion

        #region PRIVATE FUNCTIONS
        /// <summary>
        /// Every "$type" value at any depth must name a type accepted by IsKnownType before
        /// deserialization runs. If one does not, the whole load fails with
        /// JsonSerializationException.
        /// </summary>
        private static void EnsureKnownTypeNames(string encodedSource)
        {
            // JToken.Parse throws on malformed text. A bare value such as a number is not a
            // container, so there is nothing to check and the method returns.
            var root = JToken.Parse(encodedSource) as JContainer;
            if (root == null)
                return;

            var binder = new DefaultSerializationBinder();
            foreach (var property in root.DescendantsAndSelf().OfType<JProperty>().Where(p => p.Name == "$type"))
            {
                if (property.Value.Type != JTokenType.String)
                    throw new JsonSerializationException("Invalid type name in asset text.");

                var fullName = (string)property.Value;
                int depth = 0, split = -1;
                // This finds the first comma outside square brackets, which separates the type
                // name from the assembly name. Commas inside the generic argument lists are
                // skipped. For example, "A.List`1[[B.X, Lib]], mscorlib" splits just before "
                // mscorlib".
                for (int i = 0; i < fullName.Length && split < 0; i++)
                {
                    if (fullName[i] == '[') depth++;
                    else if (fullName[i] == ']') depth--;
                    else if (fullName[i] == ',' && depth == 0) split = i;
                }

                var typeName = split < 0 ? fullName.Trim() : fullName.Substring(0, split).Trim();
                var assemblyName = split < 0 ? null : fullName.Substring(split + 1).Trim();
                // BindToType can throw when the type cannot be loaded. Either way, the asset text
                // is rejected.
                var type = binder.BindToType(assemblyName, typeName);
                if (!IsKnownType(type))
                    throw new JsonSerializationException(string.Format("Type '{0}' is not allowed in asset text.", fullName));
            }
        }

        /// <summary>
        /// Array element types and generic arguments are checked one by one. For example,
        /// List&lt;UWP.X&gt; passes only if both List&lt;&gt; and UWP.X pass. A null type, meaning
        /// an unresolved one, is rejected.
        /// </summary>
        private static bool IsKnownType(Type type)
        {
            if (type == null)
                return false;
            if (type.IsArray)
                return IsKnownType(type.GetElementType());
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
                return IsKnownType(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsKnownType);

            var ns = type.Namespace ?? string.Empty;
            // Only primitives, string, Nullable<>, option and asset command types, UWP namespaces and
            // the two generic collection namespaces are accepted.
            return type.IsPrimitive || type == typeof(string) || type == typeof(Nullable<>) ||
                   typeof(OptionCommand).IsAssignableFrom(type) || typeof(AssetCommand).IsAssignableFrom(type) ||
                   ns == "UWP" || ns.StartsWith("UWP.", StringComparison.Ordinal) ||
                   ns == "System.Collections.Generic" || ns == "System.Collections.ObjectModel";
        }
        #endregion
    }
}
