/*
 * Builds configuration event objects, each marked as the Begin or End phase of an operation
 * according to a boolean flag. Every factory method turns its flag into a state through one shared
 * helper, then constructs the event with that state.
 */
namespace FENTATIA.Model.Configurations
{
    using FENTATIA.Model.Configurations.Events;

    public static class ConfigurationEventFactory
    {
        /// <summary>
        /// True maps to Begin and false to End, so each factory method reports the same phase for
        /// the same flag.
        /// </summary>
        private static ConfigurationEventBase.States GetState(bool isBegin) => 
            isBegin ? ConfigurationEventBase.States.Begin : ConfigurationEventBase.States.End;

        /// <summary>
        /// Only Load and Save default the flag to true, so calling them with no arguments yields a
        /// Begin event.
        /// </summary>
        public static Load GetLoad(bool isBegin = true) => new Load(GetState(isBegin));

        public static Save GetSave(bool isBegin = true) => new Save(GetState(isBegin));

        /// <summary>
        /// The path is set by an object initializer, so it is assigned only after the Create
        /// constructor has run.
        /// </summary>
        public static Create GetCreate(bool isBegin, string configFilePath) => 
            new Create(GetState(isBegin))
            {
                ConfigurationFilePath = configFilePath
            };

        public static Change GetChange(bool isBegin) => new Change(GetState(isBegin));

        public static Compiled GetCompiled(bool isBegin) => new Compiled(GetState(isBegin));

        public static Imported GetImported(bool isBegin) => new Imported(GetState(isBegin));

        /// <summary>
        /// Sub-project events take the index first and the state second, and the index is passed on
        /// without any range check.
        /// </summary>
        public static Events.SubProject.Add GetSubProjectAdd(bool isBegin, int idxSubPoject) =>
            new Events.SubProject.Add(idxSubPoject, GetState(isBegin));

        /// <summary>
        /// The LAN and WAN addresses are assigned after construction and stored as given, even when
        /// null.
        /// </summary>
        public static Events.SubProject.Activate GetSubProjectActivate(
            bool isBegin, int idxSubPoject, string ipLan, string ipWan) =>
            new Events.SubProject.Activate(idxSubPoject, GetState(isBegin))
            {
                ControllerLanIpAddress = ipLan,
                ControllerWanIpAddress = ipWan
            };

        public static Events.SubProject.Deactivate GetSubProjectDeactivate(bool isBegin, int idxSubPoject) =>
            new Events.SubProject.Deactivate(idxSubPoject, GetState(isBegin));

        public static Events.SubProject.Reset GetSubProjectReset(bool isBegin, int idxSubPoject) =>
            new Events.SubProject.Reset(idxSubPoject, GetState(isBegin));

        public static Events.SubProject.Remove GetSubProjectRemove(bool isBegin, int idxSubPoject) =>
            new Events.SubProject.Remove(idxSubPoject, GetState(isBegin));

        public static Events.SubProject.Change GetSubProjectChange(bool isBegin, int idxSubPoject) =>
            new Events.SubProject.Change(idxSubPoject, GetState(isBegin));
    }
}
