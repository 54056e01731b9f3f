/*
 * Tracks 120 fast input slots, 0 to 119, each holding a set of object ids. A slot is free when its
 * set is empty. Assignment keeps the requested slot when it is free, otherwise takes the highest
 * free one. 255 means all slots are taken.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Modules;
 

namespace FENTATIA.Model.Compile.Modules.Widup.WidupItems
{
    public class MapWidupFastInput
    {
        private IDictionary<int, HashSet<int>> _MapFastInput = new Dictionary<int, HashSet<int>>();

        public MapWidupFastInput()
        {
            for (int i = 0; i < 120; i++)
            {
                _MapFastInput.Add(i, new HashSet<int>());
            }
        }

        public void Reset()
        {
            for (int i = 0; i < 120; i++)
            {
                _MapFastInput[i].Clear();
            }
        }

        public bool IsFree(int fi)
        {
            if (_MapFastInput.ContainsKey(fi) && _MapFastInput[fi].Count == 0)
                return true;
            return false;
        }

         

        /// <summary>
        /// An out-of-range request such as -1 or 200 goes straight to the fallback search.
        /// </summary>
        public int AddToFastInputOrAssign(int fi, int objId)
        {
            if (fi >= 0 && fi <= 119 && IsFree(fi))
            {
                _MapFastInput[fi].Add(objId);
                return fi;
            }
            return AddToFirstFreeFastInput(objId);
        }

        /// <summary>
        /// Scans downward, so a full map from 119 to 100 returns 99.
        /// </summary>
        public int AddToFirstFreeFastInput(int objId)
        {
            for (int i = 119; i >= 0; i--)
            {
                if (_MapFastInput[i].Count == 0)
                {
                    _MapFastInput[i].Add(objId);
                    return i;
                }
            }
            return 255;
        }


        /// <summary>
        /// Inverted result: false means the id was stored, true means the slot was taken or does
        /// not exist.
        /// </summary>
        public bool AddToFastInput(int fi, int objId )
        {
            if(IsFree(fi))
            {
                _MapFastInput[fi].Add(objId);
                return false;
            }
            else
            {
                return true;
            }
        }

         
    }
}
