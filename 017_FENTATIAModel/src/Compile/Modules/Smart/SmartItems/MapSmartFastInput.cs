/*
 * Hands out fast input channels 0..119 on a smart bus, one object per channel.
 * AddToFastInputOrAssign keeps the caller's preferred channel when it is in range and empty.
 * Otherwise it falls back to the highest free channel, and when all 120 are used it logs an error
 * and returns 255. Reset empties every channel between compile passes.
 */
using System.Collections.Generic;
using FENTATIA.Extensions;
using NLog;
using LoggerKeys = FENTATIA.Localization.Keys.Logger;

namespace FENTATIA.Model.Compile.Modules.Smart.SmartItems;

public class MapSmartFastInput
{
    public const int MinCh = 0;
    public const int MaxCh = 119;
    public const int NullCh = 255;

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private readonly IDictionary<int,HashSet<string>> _mapFastInput;
    public MapSmartFastInput()
    {
		_mapFastInput = new Dictionary<int, HashSet<string>>();
        for (var i = MinCh; i <= MaxCh; ++i)
        {
			_mapFastInput.Add(i, new HashSet<string>());
		}
    }

    public void Reset()
    {
        for (var i = MinCh; i <= MaxCh; ++i)
        {
			_mapFastInput[i].Clear();
		}
    }

    public bool IsFree(int fi)
    {
	    return _mapFastInput.ContainsKey(fi) && _mapFastInput[fi].Count == 0;
    }

    public int AddToFastInputOrAssign(int fi, int objId, int index = 0)
    {
	    // Entries are stored as text: objId 42 with index 2 becomes "42.2", and with index 0 it
	    // stays "42".
	    var value = objId.ToString();
	    if (index > 0)
	    {
		    value = $"{value}.{index}";
	    };

		if (fi is >= MinCh and <= MaxCh)
	    {
		    if (IsFree(fi))
		    {
				_mapFastInput[fi].Add(value);
				return fi;
		    }
	    }

	    return AddToFirstFreeFastInput(value);
    }

	public int AddToFirstFreeFastInput(string obj)
    {
	    // Scans downward, so with channels 119 and 118 taken the object lands on 117.
	    for (var i = MaxCh; i >= 0; --i)
	    {
		    if (_mapFastInput[i].Count == 0)
		    {
				_mapFastInput[i].Add(obj);
				return i;
			}
	    }

	    Logger.AddError(LoggerKeys.Errors.lgrErrSignal + obj + LoggerKeys.Errors.lgrErrFastInput, new[] { "Compile" });
	    return NullCh; //Error or Not found
    }

    public int GetNumResources()
    {
	    var numFastInput = 0;
	    for (var i = MinCh; i <= MaxCh; ++i)
	    {
		    if (_mapFastInput[i].Count > 0)
		    {
				numFastInput += 1;
			}
	    }

        return numFastInput;
    }
}
