/*
 * Collects the command items of one block. The int overloads narrow the network number and every
 * request value to a byte with Convert.ToByte, which throws OverflowException outside the range 0
 * to 255. Items are appended in the order they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Remote.Tasks.SendSmartDuplineCommands
{
    /// <summary>
    /// Commands the controller sends in one go, Repeats times; the feedback carries the same
    /// BlockNumber.
    /// </summary>
    public class CommandsBlock
    {
        public int BlockNumber { get; set; }
        public int Repeats { get; set; }
        public List<CommandItem> CommandItems { get; set; } = new List<CommandItem>();

        public void AddCommandItem(byte network, byte[] request)
        {
            CommandItems.Add(new CommandItem { Network = network, Request = request });
        }

        /// <summary>
        /// The requests are enumerated only once. If a conversion throws partway through, the items
        /// added before it stay in the list.
        /// </summary>
        public void AddCommandItems(int network, IEnumerable<byte[]> requests)
        {
            foreach (var request in requests)
                AddCommandItem(Convert.ToByte(network), request);
        }

        public void AddCommandItems(int network, IEnumerable<int[]> requests)
        {
            // Example: network 3 with the request {1, 2} becomes Network 3 with Request {0x01,
            // 0x02}. A request value of 256 throws.
            AddCommandItems(network, requests.Select(request => request.Select(Convert.ToByte).ToArray()));
        }
    }
}
