/*
 * Builds, restores and removes locations. RestoreLocation rebuilds a location from saved element
 * info, keeping its id and tool data. GetLocation creates a new one, reuses any element info the
 * project holds for its id, and links it to a parent or to itself. Both creation paths build the
 * name property through PropertyNameHelper with the project id helper and the shared option
 * manager. RemoveLocation takes a location back out of the option manager and the project.
 */
using FENTATIA.ObjectModel.Element;
using FENTATIA.ObjectModel.OptionModels.Signals.NameProperty;

namespace FENTATIA.Model.Core.Locations
{
    public static class FactoryMain
    {
        public static ILocation RestoreLocation(ElementInfo eInfo)
        {
            // Null info gives a null location rather than an empty one.
            if (eInfo == null) return null;

            var loc = Location.GetInstance(eInfo.Id);
            loc.ToolElement = eInfo.Tool;
            loc.ObjectType = ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.Location;
            #region nameProperty

            var nameProp = PropertyNameHelper.CreateNameProperty(eInfo.Tool.PropNameId, loc.UId, string.Empty, Model.Project.IdHelper.GetInstance(), FENTATIA.Model.Parameters.v2.OptionManager.Instance);
            loc.SetNameProperty(nameProp, false);


            #endregion            
            // Of the two creation paths, only this one sets CreatedOk.
            loc.CreatedOk = true;
            return loc;
        }


        public static ILocation GetLocation(int? id = null, ILocation parLoc = null, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.LocIndexEnum index = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.LocIndexEnum.Loc00Default)
        {
            var loc = Location.GetInstance(id);
            loc.ObjectType = ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.Location;

            var eInfo = Project.GetElementInfo(loc.UId);
            if (eInfo != null)
            {
                loc.ToolElement = eInfo.Tool;
            }
            else
            {
                loc.ToolElement = new ObjectModel.Element.ElementDataTool();
            }
            // Part number and index are written in both branches, so they also overwrite reused
            // element info.
            loc.ToolElement.PartNumber = "LC__LOC000";
            loc.ToolElement.Index = (int)index;

            #region nameProperty

            var defName = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypeManager.Instance.GetLocationDefaultNameFromIndex((int)index);

            var nameProp = PropertyNameHelper.CreateNameProperty(eInfo?.Tool.PropNameId, loc.UId, defName, FENTATIA.Model.Project.IdHelper.GetInstance(), FENTATIA.Model.Parameters.v2.OptionManager.Instance);
            // The second argument is true only when the project had no element info for this id.
            loc.SetNameProperty(nameProp, eInfo==null);


            #endregion

            if (parLoc != null)
            {
                loc.ParentLoc = parLoc;
                loc.ParentMod = parLoc;
                loc.Provider = parLoc;
            }
            else
            {
                // A location created without a parent points to itself as parent, module and
                // provider.
                loc.ParentLoc = loc;
                loc.ParentMod = loc;
                loc.Provider = loc;
            }

            return loc;
        }

        public static void RemoveLocation(ILocation iLoc)
        {
            if (iLoc == null) return;
            // The name option is removed first and the location is disposed last, so iLoc is still
            // intact for the option-manager and project calls.
            FENTATIA.Model.Parameters.v2.OptionManager.Instance.Remove(iLoc.PropName);
            Project.Delete(iLoc);
            iLoc.Dispose();
        }


        static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
    }
}
