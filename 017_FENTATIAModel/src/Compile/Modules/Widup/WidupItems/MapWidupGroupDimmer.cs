/*
 * Tracks dimmer groups 1 to 254, each a set of object ids, with at most one id placed per group by
 * these methods. Group 0 is never created. Because of that, `IsFree(0)` is false and
 * `AddToFirstFreeGroup` can use 0 to mean no group was left.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Modules;
 

namespace FENTATIA.Model.Compile.Modules.Widup.WidupItems
{
    public class MapWidupGroupDimmer
    {
        private IDictionary<int, HashSet<int>> _MapGroupDimmer = new Dictionary<int, HashSet<int>>();

        public MapWidupGroupDimmer()
        {
            for (int i = 1; i < 255; i++)
            {
                _MapGroupDimmer.Add(i, new HashSet<int>());
            }
        }

        public void Reset()
        {
            for (int i = 1; i < 255; i++)
            {
                _MapGroupDimmer[i].Clear();
            }
        }

        /// <summary>
        /// Returns true when the group exists and has no members, like the groups AddToFirstFreeGroup
        /// takes.
        /// </summary>
        public bool IsFree(int gd)
        {
            if (_MapGroupDimmer.ContainsKey(gd) && _MapGroupDimmer[gd].Count == 0)
                return true;
            return false;
        }


        /// <summary>
        /// Place l'element dans la cellule si elle est libre
        /// </summary>
        /// <param name="gd"></param>
        /// <param name="objId"></param>
        /// <returns>retourne false si placement réussit</returns>
        public bool AddToGroup(int gd, int objId)
        {
            if (IsFree(gd))
            {
                _MapGroupDimmer[gd].Add(objId);
                return false;
            }
            else
            {
                return true;
            }
        }

 

        /// <summary>
        /// A request of 0 passes the range test but fails `IsFree`, so it falls back to the lowest
        /// free group. Any id at or above 255 falls back too.
        /// </summary>
        public int AddToGroupOrAssign(int fo, int objId)
        {
            if (fo >= 0 && fo < 255 && IsFree(fo))
            {
                _MapGroupDimmer[fo].Add(objId);
                return fo;
            }
            return AddToFirstFreeGroup(objId);
        }

        /// <summary>
        /// Scans upward from 1. With groups 1 and 2 taken, it returns 3.
        /// </summary>
        public int AddToFirstFreeGroup(int objId)
        {
            for (int i = 1; i < 255; i++)
            {
                if (_MapGroupDimmer[i].Count == 0)
                {
                    _MapGroupDimmer[i].Add(objId);
                    return i;
                }
            }
            return 0;
        }
 
    }
}
