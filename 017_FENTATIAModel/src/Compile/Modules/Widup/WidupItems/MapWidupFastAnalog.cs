/*
 * Places variable-size blocks in a space of 512 fast analogue addresses. A sorted map goes from
 * start address to (object id, size). `GetAddrFastAnalogToAssign` first removes the object's old
 * blocks. It then tries the requested address, then the first gap that fits, then compaction.
 * 32767 means no place was found. The returned address is not reserved; `SetFastAnalogueAddress`
 * records it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.Compile.Modules.Widup.WidupItems
{
    public class MapWidupFastAnalog
    {
        /// <summary>
        /// Key: fastAnalogueAddress  Value: objId, size
        /// </summary>
        private readonly SortedDictionary<int, KeyValuePair<int, int>> _mapMapWidupFastAnalog;

        public MapWidupFastAnalog()
        {
            _mapMapWidupFastAnalog = new SortedDictionary<int, KeyValuePair<int, int>>();
        }
        public void Reset()
        {
            _mapMapWidupFastAnalog.Clear();
        }

        public void PrintStackDebug()
        {
            if (_mapMapWidupFastAnalog.Count == 0)
                return;
            foreach (KeyValuePair<int, KeyValuePair<int, int>> pair in _mapMapWidupFastAnalog)
                Console.WriteLine("Add = {0}, objID = {1}, size = {2}", pair.Key, pair.Value.Key, pair.Value.Value);
        }

        /// <summary>
        /// Blocks at 0 (size 2) and 4 (size 3), with a request of addr 1 and size 2: 1 is inside
        /// the first block. The scan rejects 0 and 1, then returns 2, since slots 2 and 3 are
        /// clear.
        /// </summary>
        public int GetAddrFastAnalogToAssign(int addr, int size, int objId)
        {
            if (size <= 0 || addr < 0)
                return 32767;

            //On retire les "fastInput virtuelles" associé à ce module
            if (_mapMapWidupFastAnalog.Any())
            {
                // `ToList` copies the matches first, so removing keys does not change the map
                // while it is being enumerated.
                foreach (var item in _mapMapWidupFastAnalog.Where(m => m.Value.Key == objId).ToList())
                {
                    _mapMapWidupFastAnalog.Remove(item.Key);
                }
            }

            //On regarde a la bonne addition au premier coup
            if (IsFastAnalogueAddressFree(addr, size))
                return addr;

            //Sinon on part à la recherche d'une bouche libre
            for (int a = 0; a + size <= 512; a++)
                if (IsFastAnalogueAddressFree(a, size))
                    return a;

            //Sinon on defragmente,
            if (size == 1)
                return 32767;
            return Defragmentation(size);
        }

        /// <summary>
        /// Walks up from 0. At each free slot it moves the next block down to start there and skips
        /// past it, until a gap of `size` opens. Moved blocks change start address only inside this
        /// map, and moves stay made even when it ends with 32767.
        /// </summary>
        private int Defragmentation(int size)
        {
            for (int i = 0; i + size <= 512; i++)
            {
                if (IsFastAnalogueAddressFree(i, 1))
                {
                    if (IsFastAnalogueAddressFree(i, size))
                        return i;

                    // The first occupied slot after a free one is always a block start, since
                    // blocks are contiguous, so the key lookup below finds it.
                    for (int k = 0; k < 512 - i; k++)
                        if (!IsFastAnalogueAddressFree(i + k, 1))
                        {
                            int addrToMove = i + k;
                            int objId = _mapMapWidupFastAnalog[addrToMove].Key;
                            int objSize = _mapMapWidupFastAnalog[addrToMove].Value;

                            _mapMapWidupFastAnalog.Remove(addrToMove);
                            _mapMapWidupFastAnalog.Add(i, new KeyValuePair<int, int>(objId, objSize));
                            i += (objSize - 1);
                            break;
                        }
                }
                else
                {
                    if (IsFastAnalogueAddressFree(i, size))
                        return i;
                }
            }

            return 32767;
        }

        /// <summary>
        /// Returns true and records the block only when the whole range is clear. Otherwise nothing
        /// changes.
        /// </summary>
        public bool SetFastAnalogueAddress(int addr, int size, int objId)
        {
            if (size <= 0 || addr < 0 || addr >= 512)
                return false;

            if (IsFastAnalogueAddressFree(addr, size))
            {
                _mapMapWidupFastAnalog.Add(addr, new KeyValuePair<int, int>(objId, size));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Because keys are sorted, it checks earlier blocks only until one starts at or after
        /// `addr`. A block at 3 of size 4 blocks `addr` 5, since 3+4 &gt; 5. It then rejects any
        /// block starting inside the range.
        /// </summary>
        private bool IsFastAnalogueAddressFree(int addr, int size)
        {
            if (size <= 0 || addr < 0 || addr >= 512 || size > 512 - addr)
                return false;

            if (_mapMapWidupFastAnalog.Any())
                foreach (KeyValuePair<int, KeyValuePair<int, int>> pair in _mapMapWidupFastAnalog)
                {
                    if (pair.Key >= addr)
                        break;
                    if (pair.Key + pair.Value.Value > addr)
                        return false;
                }
            for (int i = 0; i < size; i++)
                if (_mapMapWidupFastAnalog.ContainsKey(addr + i))
                    return false;
            return true;
        }
    }
}
