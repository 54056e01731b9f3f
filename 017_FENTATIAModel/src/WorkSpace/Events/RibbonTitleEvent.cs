/*
 * Event carrying one Title string, fixed in the constructor; its internal setter lets only this
 * assembly change it afterwards.
 */
using FENTATIA.Common;
using FENTATIA.Events;

namespace FENTATIA.Model.WorkSpace.Events
{

    /// <summary>
    /// nuovo nome file evento
    /// </summary>
    public class RibbonTitleEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.WorkSpace.Events.RibbonTitleEvent";


        public RibbonTitleEvent(string title) : base(Name)
        {
            Title = title;
        }

        public string Title { get; internal set; }
    }
}
