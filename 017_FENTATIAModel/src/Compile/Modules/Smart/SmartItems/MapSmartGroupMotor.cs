/*
 * Assigns motor groups 0..254 on a smart bus, one object id per group. AddToGroupOrAssign keeps
 * the preferred group when it is in range and empty, and otherwise takes the lowest empty group.
 * GetNumResources counts the used groups, and Reset clears them between passes.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Compile.Modules.Smart.SmartItems;

/// <summary>
/// Motor groups 0..254, from MinGr up to but not including MaxGr.
/// </summary>
public class MapSmartGroupMotor
{
    public const int MinGr = 0;
    public const int MaxGr = 255;
    public const int NullCh = 255;

    private IDictionary<int,HashSet<int>> _MapGroupMotor;
    public MapSmartGroupMotor()
    {
		_MapGroupMotor = new Dictionary<int, HashSet<int>>();
        for (var i = MinGr; i < MaxGr; ++i)
        {
			_MapGroupMotor.Add(i, new HashSet<int>());
		}
    }

    public void Reset()
    {
        for (var i = MinGr; i < MaxGr; ++i)
        {
			_MapGroupMotor[i].Clear();
		}
    }

    public bool IsFree(int gm)
    {
	    // Out-of-range numbers have no set, so they report as not free; in particular, 255 is
	    // never free.
	    return _MapGroupMotor.ContainsKey(gm) && _MapGroupMotor[gm].Count == 0;
    }

    public int AddToGroupOrAssign(int grp, int objId)
    {
	    if (grp is >= MinGr and < MaxGr)
	    {
		    if (IsFree(grp))
		    {
				_MapGroupMotor[grp].Add(objId);
				return grp;
			}
		}

	    return AddToFirstFreeGroup(objId);
    }

    public int AddToFirstFreeGroup(int objId)
    {
	    // Ascending scan: with groups 0 and 1 taken, the object gets 2.
	    for (var i = MinGr; i < MaxGr; ++i)
	    {
		    if (_MapGroupMotor[i].Count == 0)
		    {
				_MapGroupMotor[i].Add(objId);
				return i;
			}
	    }

		// NullCh is returned when the map is full; it is never a valid group number.
		return NullCh;
	}

    public int GetNumResources()
    {
        var numGroup = 0;
        for (var i = MinGr; i < MaxGr; ++i)
        {
	        if (_MapGroupMotor[i].Count > 0)
	        {
		        numGroup += 1;
	        }
        }

        return numGroup;
    }
}
