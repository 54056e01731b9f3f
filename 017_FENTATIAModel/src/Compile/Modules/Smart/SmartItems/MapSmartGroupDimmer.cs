/*
 * Assigns dimmer groups 1..254 on a smart bus; the loops stop before MaxCh, and group 0 has no
 * entry. A preferred group is kept when it is in range and empty; otherwise the lowest empty group
 * is taken.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Compile.Modules.Smart.SmartItems;

public class MapSmartGroupDimmer
{
    public const int MinCh = 1;
    public const int MaxCh = 255;

    private IDictionary<int,HashSet<int>> _MapGroupDimmer;
    public MapSmartGroupDimmer()
    {
		_MapGroupDimmer = new Dictionary<int, HashSet<int>>();
        for (var i = MinCh; i < MaxCh; ++i)
        {
			_MapGroupDimmer.Add(i, new HashSet<int>());
		}
    }

    public void Reset()
    {
        for (var i = MinCh; i < MaxCh; ++i)
        {
			_MapGroupDimmer[i].Clear();
		}
    }

    public bool IsFree(int gd)
    {
	    // Keys outside 1..254 report as free here, so callers that index the map check the
	    // range first.
	    return !_MapGroupDimmer.ContainsKey(gd) || _MapGroupDimmer[gd].Count <= 0;
    }

	public int AddToGroupOrAssign(int fo, int objId)
    {
	    if (fo is >= MinCh and < MaxCh)
	    {
		    if (IsFree(fo))
		    {
				_MapGroupDimmer[fo].Add(objId);
				return fo;
		    }
	    }

	    return AddToFirstFreeGroup(objId);
    }

	public int AddToFirstFreeGroup(int objId)
	{
		for (var i = MinCh; i < MaxCh; ++i)
		{
			if (_MapGroupDimmer[i].Count == 0)
			{
				_MapGroupDimmer[i].Add(objId);
				return i;
			}
		}

		// Reached only when all 254 groups are taken; objId is stored nowhere, and 0 lies outside
		// 1..254.
		return 0;
	}

	/// <summary>
	/// False means objId went into gd; true means gd was out of range or already used.
	/// </summary>
	public bool AddToGroup(int gd, int objId)
    {
	    if (gd is >= MinCh and < MaxCh && IsFree(gd))
	    {
			_MapGroupDimmer[gd].Add(objId);
			return false;
		}

		return true;
    }

    public int GetNumResources()
    {
        var numGroup = 0;
        for (var i = MinCh; i < MaxCh; ++i)
        {
	        if (_MapGroupDimmer[i].Count > 0)
	        {
		        numGroup += 1;
	        }
        }

		return numGroup;
    }
}
