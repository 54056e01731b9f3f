/*
 * Tracks fast output slots, each holding a set of object ids. Slots 0 to 111 are created. `Reset`,
 * assignment and the fallback search cover 0 to 110. Assignment keeps the requested slot if free,
 * else the lowest free one. 255 means none was found.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Compile.Modules.Widup.WidupItems
{
    public class MapWidupFastOutput
    {
        private IDictionary<int, HashSet<int>> _MapFastIOutput = new Dictionary<int, HashSet<int>>();

        public MapWidupFastOutput()
        {
            for (int i = 0; i < 112; i++)
            {
                _MapFastIOutput.Add(i, new HashSet<int>());
            }
        }

        public void Reset()
        {
            for (int i = 0; i < 111; i++)
            {
                _MapFastIOutput[i].Clear();
            }
        }

        /// <summary>
        /// Any number that is not a key, such as 500, counts as free. That is why `AddToFastOutput`
        /// checks `ContainsKey` first.
        /// </summary>
        public bool IsFree(int fo)
        {
            if (_MapFastIOutput.ContainsKey(fo) && _MapFastIOutput[fo].Count > 0)
                return false;
            return true;
        }

         
        public int AddToFastOutputOrAssign(int fo, int objId)
        {
            if (fo >= 0 && fo < 111 && IsFree(fo))
            {
                _MapFastIOutput[fo].Add(objId);
                return fo;
            }
            return AddToFirstFreeFastOutput(objId);
        }

        /// <summary>
        /// Scans upward. With 0 and 1 taken, it returns 2.
        /// </summary>
        public int AddToFirstFreeFastOutput(int objId)
        {
            for (int i = 0; i < 111; i++)
            {
                if(IsFree(i))
                {
                    _MapFastIOutput[i].Add(objId);
                    return i;
                }
            }
            return 255;
        }


        /// <summary>
        /// Returns false when the id was stored, and true when the slot is missing or taken.
        /// </summary>
        public bool AddToFastOutput(int fo, int objId )
        {
            if (_MapFastIOutput.ContainsKey(fo) && IsFree(fo))
            {
                _MapFastIOutput[fo].Add(objId);
                return false;
            }
            else
            {
                return true;
            }
        }

        
    }
}
