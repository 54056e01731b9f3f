/*
 * Tracks which object ids occupy each of the 111 Dupline fast-output slots, numbered 0 to 110, as
 * sets of ids. A slot is free only while its set is empty. Unlike the fast-input map, fallback
 * assignment picks the lowest free slot.
 */
namespace FENTATIA.Model.Compile.Modules.Dupline.DuplineItems;
using System.Collections.Generic;

public class MapDuplineFastOutput
{
    private IDictionary<int, HashSet<int>> _MapFastIOutput;

    public MapDuplineFastOutput()
    {
        _MapFastIOutput = new Dictionary<int, HashSet<int>>();
        for (int i = 0; i < 111; i++)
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

    public bool IsFree(int fo)
    {
        if (_MapFastIOutput.ContainsKey(fo)
            && _MapFastIOutput[fo].Count == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Example: requesting slot 111 or a taken slot 3 stores the id in the lowest free slot and
    /// returns it, or returns 255 with nothing stored when all slots are full.
    /// </summary>
    public int AddToFastOutputOrAssign(int fo, int objId)
    {
        if (fo >=0 && fo < 111 && IsFree(fo))
        {
            _MapFastIOutput[fo].Add(objId);
            return fo;
        }
        else
        {
            return AddToFirstFreeFastOutput(objId);
        }
    }

    public int AddToFirstFreeFastOutput(int objId)
    {
        for (int i = 0; i < 111; i++)
        {
            if (_MapFastIOutput[i].Count == 0)
            {
                _MapFastIOutput[i].Add(objId);
                return i;
            }
        }

        return 255;
    }
    /// <summary>
    /// Returns false after storing the id, and true when the slot is taken or not in the map.
    /// </summary>
    public bool AddToFastOutput(int fo, int objId)
    {
        if (IsFree(fo))
        {
            _MapFastIOutput[fo].Add(objId);
            return false;
        }

        return true;
    }
}
