/*
 * Maps short addresses 1 to 249 to the object id that holds each one. An address is free when it
 * is absent. Assignment keeps a valid free request, otherwise takes the lowest free address. 0
 * means every address is in use.
 */
using System.Linq;
using System.Collections.Generic;
using FENTATIA.Model.Core.Modules;
 

namespace FENTATIA.Model.Compile.Modules.Widup.WidupItems
{
    public class MapWidupShortAddress
    {
        private IDictionary<int, int> _MapShortAddress = new Dictionary<int, int>();

        public MapWidupShortAddress()
        {
        }

        public void Reset()
        {
            _MapShortAddress.Clear();
        }

        /// <summary>
        /// Does not check the range, so 0 or 300 report free even though no method here stores
        /// them.
        /// </summary>
        public bool IsFree(int sa)
        {
            if (!_MapShortAddress.ContainsKey(sa))
                return true;
            return false;
        }
        /// <summary>
        /// A request of 0, 250 or an address already held falls back to the lowest free one. With 1
        /// and 2 held, a request for 2 yields 3.
        /// </summary>
        public int AddToShortAddressOrAssign(int sa, int objId)
        {
            if (sa >= 1 && sa < 250)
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
            for (int i = 1; i < 250; i++)
            {
                if (!_MapShortAddress.ContainsKey(i))
                {
                    _MapShortAddress[i] = objId;
                    return i;
                }
            }
            return 0;
        }


        /// <summary>
        /// Returns false on success, and true when the address is out of range or held.
        /// </summary>
        public bool AddToShortAddress(int sa, int objId )
        {
            if(sa >= 1 && sa < 250)
            {
                if (!_MapShortAddress.ContainsKey(sa))
                {
                    _MapShortAddress[sa] = objId;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True as soon as any address has been assigned since the last `Reset`.
        /// </summary>
        public bool AtLeastOneAddress()
        {
            return _MapShortAddress.Any();
        }
    }
}
