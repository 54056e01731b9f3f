/*
 * Location is an element of the location family with an optional parent. GetInstance only calls
 * the constructor, which always passes temp false to the base.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Project;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.Element;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Locations
{
    internal class Location : Element, ILocation
    {
        ILocation _parent = null;

        public static Location GetInstance(int? restoreId)
        {
            var loc = new Location(restoreId);
            return loc;
        }

        public Location(int? restoreId) : base(restoreId, false) {
            Family = ElementFamilies.Location;
            OnInit();
        }
        private void OnInit()
        {
            _parent = null;
        }

        public ILocation Parent
        {
            get { return _parent; }
            set
            {
                // Assigns only on change, so setting the same parent again does nothing.
                if (_parent != value)
                {
                    _parent = value;
                }
            }
        }

        protected override string OnGetFamilyIndex()
        {
            string pre = WorkSpace.GetIdeSettings().PrefixLoc;
            // Without a configured prefix the family index text is empty. Otherwise it is the
            // prefix followed by FamilyIndex, so prefix "L" and index 4 give "L4".
            if (string.IsNullOrEmpty(pre)) return string.Empty;

            return (pre + this.FamilyIndex);
        }

        protected override void OnDispose()
        {
        }
        
    }
}
