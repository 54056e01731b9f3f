/*
 * Event carrying a refresh request: All and Id default to false and -1, and the base receives the
 * constant Name.
 */
using FENTATIA.Events;

namespace FENTATIA.UI.MainPanel.Events {
    public class RefreshRequestEvent : BaseEventModel
    {
        /// <summary>
        /// This is a compile-time constant, so code compiled against this class embeds its value.
        /// </summary>
        public const string Name = "UWP.UI.MainPanel.Events.RefreshRequestEvent";


        public RefreshRequestEvent(bool all = false, int id = -1) : base(Name)
        {
            All = all;
            Id = id;
        }

        public bool All { get; set; }
        public int Id { get; set; }
    }
}
