/*
 * Assigns analog output groups 0..254 on a smart bus, because the loops stop before MaxCh. A
 * preferred group is kept when it is in range and empty; otherwise the lowest empty group is used.
 * Reset clears all groups, and GetNumResources counts the non-empty ones.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Compile.Modules.Smart.SmartItems;

public class MapSmartGroupAnalogOutput
{
    public const int MinCh = 0;
    public const int MaxCh = 255;

    private IDictionary<int,HashSet<int>> _MapGroupAnalogOutput;
    public MapSmartGroupAnalogOutput()
    {
		_MapGroupAnalogOutput = new Dictionary<int, HashSet<int>>();
        for (var i = MinCh; i < MaxCh; ++i)
        {
			_MapGroupAnalogOutput.Add(i, new HashSet<int>());
		}
    }

    public void Reset()
    {
        for (var i = MinCh; i < MaxCh; ++i)
        {
			_MapGroupAnalogOutput[i].Clear();
		}
    }

    public bool IsFree(int ga)
    {
	    // A group with no entry counts as free, so callers that index the map check the range
	    // 0..254 first.
	    return !_MapGroupAnalogOutput.ContainsKey(ga) || _MapGroupAnalogOutput[ga].Count <= 0;
    }

	public int AddToGroupOrAssign(int fo, int objId)
    {
	    if (fo is >= MinCh and < MaxCh)
	    {
		    if (IsFree(fo))
		    {
				_MapGroupAnalogOutput[fo].Add(objId);
				return fo;
			}
	    }

	    return AddToFirstFreeGroup(objId);
    }

	public int AddToFirstFreeGroup(int objId)
	{
		for (var i = MinCh; i < MaxCh; ++i)
		{
			if (_MapGroupAnalogOutput[i].Count == 0)
			{
				_MapGroupAnalogOutput[i].Add(objId);
				return i;
			}
		}

		// Reached only when all 255 groups are taken; objId is stored nowhere, and 0, the number
		// of the first group, is returned.
		return MinCh;
	}
	/// <summary>
	/// Returns false when objId was stored in ga, and true when ga was out of range or already
	/// taken.
	/// </summary>
	public bool AddToGroup(int ga, int objId)
    {
	    if (ga is >= MinCh and < MaxCh && IsFree(ga))
	    {
			_MapGroupAnalogOutput[ga].Add(objId);
			return false;
		}

		return true;
    }

    public int GetNumResources()
    {
        var numGroup = 0;
        for (var i = MinCh; i < MaxCh; ++i)
        {
	        if (_MapGroupAnalogOutput[i].Count > 0)
	        {
		        numGroup += 1;
	        }
        }
        return numGroup;
    }
}
