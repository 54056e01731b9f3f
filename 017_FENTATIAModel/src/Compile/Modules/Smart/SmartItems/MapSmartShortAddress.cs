/*
 * Maps short addresses on a smart bus to the object that holds each one. The map starts empty and
 * only gains entries in 1..249. A requested address is kept when it is in that range and unused;
 * otherwise the lowest free address is taken. When all 249 are used, an error is logged and 0 is
 * returned.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Extensions;
using NLog;
using LoggerKeys = FENTATIA.Localization.Keys.Logger;

namespace FENTATIA.Model.Compile.Modules.Smart.SmartItems;

public class MapSmartShortAddress
{
	private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
	 private IDictionary<int,int> _MapShortAddress;
    public MapSmartShortAddress()
    {
	    _MapShortAddress = new Dictionary<int, int>();
    }

    public void Reset()
    {
        _MapShortAddress.Clear();
    }

    public bool IsFree(int sa)
    {
	    // Any number absent from the map counts as free, including 0, 250 and others outside the
	    // range the add methods use.
	    return !_MapShortAddress.ContainsKey(sa);
    }

    public int AddToShortAddressOrAssign(int sa, int objId)
    {
	    //Address 0 is used by broadcast messages, so don't use it
	    //Address 250 is used by Extender, so don't use it
		if (sa is >= 1 and < 250)
		{
			if (!_MapShortAddress.ContainsKey(sa))
			{
				_MapShortAddress[sa] = objId;
				return sa;
			}
		}

		return AddToFirstFreeShortAddress(objId);
    }

   public int AddToFirstFreeShortAddress(int objId)
    {
	    for (var i = 1; i < 250; ++i)
	    {
		    if (!_MapShortAddress.ContainsKey(i))
		    {
			    _MapShortAddress[i] = objId;
			    return i;
		    }
	    }

		Logger.AddError(LoggerKeys.Errors.lgrErrModuleLimitO + objId + LoggerKeys.Errors.lgrErrModuleLimitC, new[] { "Compile" });

		return 0;
    }

    /// <summary>
    /// Returns false when objId was stored under sa, and true when sa was out of range or already
    /// taken.
    /// </summary>
    public bool AddToShortAddress(int sa, int objId)
    {
	    if (sa >= 1 && sa < 250) //Address 250 is used by Extender, so don't use it
	    {
		    if (!_MapShortAddress.ContainsKey(sa))
		    {
			    _MapShortAddress[sa] = objId;
			    return false;
		    }
	    }

	    return true;
    }

    public bool AtLeastOneAddress()
    {
	    return _MapShortAddress.Any();
    }

    public int GetNumResources()
    {
	    return _MapShortAddress.Count;
    }
}
