/*
 * Assigns light T8 groups 1..250 inclusive on a smart bus. A preferred group is kept when it is
 * valid and empty; otherwise the lowest empty group is used, and 0 is returned once all 250 are
 * taken. IsValid lets callers test a number against the same range.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Compile.Modules.Smart.SmartItems;

public class MapSmartGroupLightT8
{
	private const int MinValue = 1;
	private const int MaxValue = 250;
	public static bool IsValid(int i)
	{
		return (i >= MinValue) && (i <= MaxValue);
	}

    private IDictionary<int,HashSet<int>> _mapGroupLighTT8;
    public MapSmartGroupLightT8()
    {
	    _mapGroupLighTT8 = new Dictionary<int, HashSet<int>>();
        for (var i = MinValue; i <= MaxValue; ++i)
        {
			_mapGroupLighTT8.Add(i, new HashSet<int>());
		}
    }

    public void Reset()
    {
        for (var i = MinValue; i <= MaxValue; ++i)
        {
	        _mapGroupLighTT8[i].Clear();
        }
    }

    public bool IsFree(int gd)
    {
	    // Numbers outside 1..250 have no set, so they report as not free.
	    return _mapGroupLighTT8.ContainsKey(gd) && _mapGroupLighTT8[gd].Count == 0;
    }

	public int AddToGroupOrAssign(int fo, int objId)
    {
	    if (fo is >= MinValue and <= MaxValue)
	    {
		    if (IsFree(fo))
		    {
				_mapGroupLighTT8[fo].Add(objId);
				return fo;
		    }
	    }

	    return AddToFirstFreeGroup(objId);
    }

	public int AddToFirstFreeGroup(int objId)
	{
		for (var i = MinValue; i <= MaxValue; ++i)
		{
			if (_mapGroupLighTT8[i].Count == 0)
			{
				_mapGroupLighTT8[i].Add(objId);
				return i;
			}
		}

		return 0;
	}

	public bool AddToGroup(int gd, int objId)
    {
	    // No range check is needed here because IsFree already returns false for out-of-range
	    // numbers. False means the id was stored; true means it was refused.
	    if (IsFree(gd))
	    {
			_mapGroupLighTT8[gd].Add(objId);
			return false;
		}

		return true;
    }

    public int GetNumResources()
    {
        var numGroup = 0;
        for (var i = MinValue; i <= MaxValue; ++i)
        {
	        if (_mapGroupLighTT8[i].Count > 0)
	        {
		        numGroup += 1;
	        }
        }

        return numGroup;
    }
}
