/*
 * Tracks which object ids occupy each of the 120 Dupline fast-input slots, numbered 0 to 119, with
 * each slot holding a set of ids. A slot is free only while its set is empty. Fallback assignment
 * picks the highest-numbered free slot.
 */
namespace FENTATIA.Model.Compile.Modules.Dupline.DuplineItems;
using System.Collections.Generic;

public class MapDuplineFastInput
{
    private IDictionary<int, HashSet<int>> _MapFastInput;

    public MapDuplineFastInput()
    {
        _MapFastInput = new Dictionary<int, HashSet<int>>();
        for (int i = 0;i < 120;i++)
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
        if (_MapFastInput.ContainsKey(fi)
            && _MapFastInput[fi].Count == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Example: asking for a taken slot 5, or for slot 200, stores the id in the highest free slot
    /// and returns that slot, or returns 255 when none is free.
    /// </summary>
    public int AddToFastInputOrAssign(int fi, int objId)
    {
        if (fi >= 0 && fi <= 119 && IsFree(fi))
        {
            _MapFastInput[fi].Add(objId);
            return fi;
        }
        else
        {
            return AddToFirstFreeFastInput(objId);
        }
    }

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
    /// Returns false when the id was stored, and true when the slot is taken or not in the map.
    /// </summary>
    public bool AddToFastInput(int fi, int objId)
    {
        if (IsFree(fi))
        {
            _MapFastInput[fi].Add(objId);
            return false;
        }

        return true;
    }
}
