/*
 * Hands out fast output channels on a smart bus, one object id per channel. Because the loops stop
 * before MaxCh, the usable channels are 1..110. AddToFastOutputOrAssign keeps a preferred channel
 * when it is in that range and empty, and otherwise takes the lowest free one. When every channel
 * is used it logs an error and returns 255.
 */
using System.Collections.Generic;
using FENTATIA.Extensions;
using NLog;
using LoggerKeys = FENTATIA.Localization.Keys.Logger;

namespace FENTATIA.Model.Compile.Modules.Smart.SmartItems;

public class MapSmartFastOutput
{
    public const int MinCh = 1;
    public const int MaxCh = 111;
    public const int NullCh = 255;

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

	private readonly IDictionary<int,HashSet<int>> _mapFastIOutput;
    public MapSmartFastOutput()
    {
		_mapFastIOutput = new Dictionary<int, HashSet<int>>();
        for (var i = MinCh; i < MaxCh; ++i)
        {
	        _mapFastIOutput.Add(i, new HashSet<int>());
        }
    }

    public void Reset()
    {
        for (var i = MinCh; i < MaxCh; ++i)
        {
	        _mapFastIOutput[i].Clear();
        }
    }

    public bool IsFree(int fo)
    {
	    // Returns false for 0, 111 and any other number without a set, not only for occupied
	    // channels.
	    return _mapFastIOutput.ContainsKey(fo) && _mapFastIOutput[fo].Count == 0;
    }

	public int AddToFastOutputOrAssign(int fo, int objId)
    {
	    if (fo is >= MinCh and < MaxCh)
	    {
		    if (IsFree(fo))
		    {
				_mapFastIOutput[fo].Add(objId);
				return fo;
			}
	    }

	    return AddToFirstFreeFastOutput(objId);
    }

	public int AddToFirstFreeFastOutput(int objId)
	{
		// Scans upward, so the lowest free channel is chosen.
		for (var i = MinCh; i < MaxCh; ++i)
		{
			if (_mapFastIOutput[i].Count == 0)
			{
				_mapFastIOutput[i].Add(objId);
				return i;
			}
		}

		Logger.AddError(LoggerKeys.Errors.lgrErrSignal + objId + LoggerKeys.Errors.lgrErrFastOutput, new[] { "Compile" });

		return NullCh; //Error or Not found
	}

    public int GetNumResources()
    {
        var numFastInput = 0;
        for (var i = MinCh; i < MaxCh; ++i)
        {
	        if (_mapFastIOutput[i].Count > 0)
	        {
		        numFastInput += 1;
	        }
        }

        return numFastInput;
    }
}
