/*
 * Keeps, in one flat list, every link between a signal and the function item that consumes it, and
 * answers the manager's tokens to add, restore, remove, read, reorder, swap and move those links.
 * A function item is keyed by part number, function id and item name, and each item's links carry
 * ordinals that the mutating paths keep at 0, 1, 2 and so on through Renumber; restoring sets an
 * ordinal directly instead. ItemLinks takes the per-item view in ordinal order, and most changes
 * edit that view and then renumber it. Each read returns a new list sorted by Ordered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Management.ConsumedSignalsLinker
{
    /// <summary>
    /// Which signals each function item consumes. A function item is named by the function's part
    /// number, the function's id and the item's name; its consumed signals are kept in order, the
    /// ordinal (0, 1, ...) being their place in the item, which is also their step in a sequence.
    /// </summary>
    public class ConsumedSignalsLinkerManager : Manager
    {
        /// <summary>Part number of the database function, whose consumed signals only record data.</summary>
        private const string DatabaseFunctionPartNumber = "FN__Database001";

        /// <summary>
        /// The list's own order carries no meaning, because every read sorts it and every per-item
        /// view is sorted by ordinal.
        /// </summary>
        private readonly List<ConsumedSignalObject> _links = new List<ConsumedSignalObject>();

        private ConsumedSignalsLinkerManager()
        {
        }

        public static ConsumedSignalsLinkerManager Instance { get; } = new ConsumedSignalsLinkerManager();

        /// <summary>
        /// Only the add-at-end token and the read and check tokens get a response. Every other
        /// token, known or not, gets null.
        /// </summary>
        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case AddConsumedSignalLinkerManagerTokenRequest add:
                    // The response carries the stored link itself, so later changes made here show
                    // through it.
                    return new AddConsumedSignalLinkerManagerTokenResponse(add, Insert(add.SignalId, add.PartNumber, add.FunctionItemId,
                        add.FunctionItemName, add.ConsumedOptions, null, add.SequenceRequestedState, add.SequenceDelaySeconds));
                case AddConsumedSignalInSpecificPosLinkerManagerTokenRequest addAt:
                    Insert(addAt.SignalId, addAt.PartNumber, addAt.FunctionItemItemId, addAt.FunctionItemName, addAt.ConsumedOptions,
                        addAt.Ordinal, addAt.SequenceRequestedState, addAt.SequenceDelaySeconds);
                    return null;
                case RestoreConsumedSignalLinkerManagerTokenRequest restore:
                    Restore(restore);
                    return null;
                case RemoveConsumedSignalLinkerManagerTokenRequest remove:
                    // A negative ordinal in the request removes the signal at every ordinal it
                    // holds in that item.
                    RemoveAndRenumber(l => l.SignalId == remove.SignalId && (remove.Ordinal < 0 || l.Ordinal == remove.Ordinal)
                                           && IsOfItem(l, remove.FunctionPartNumber, remove.FunctionItemId, remove.FunctionItemName));
                    return null;
                case RemoveMultipleConsumedSignalsLinkerManagerTokenRequest removeMultiple:
                    // Each pair gives a signal id as the key and an ordinal as the value. A null
                    // list matches nothing, so nothing is removed.
                    RemoveAndRenumber(l => IsOfItem(l, removeMultiple.FunctionPartNumber, removeMultiple.FunctionItemId, removeMultiple.FunctionItemName)
                                           && (removeMultiple.SignalsInfo ?? new List<KeyValuePair<int, int>>())
                                              .Any(s => s.Key == l.SignalId && s.Value == l.Ordinal));
                    return null;
                case RemoveAllSignalsOfFunctionItemSignalsLinkerManagerTokenRequest removeItem:
                    RemoveAndRenumber(l => IsOfItem(l, removeItem.FunctionPartNumber, removeItem.FunctionItemId, removeItem.FunctionItemName));
                    return null;
                case RemoveAllFunctionConsumedSignalLinkerManagerTokenRequest removeFunction:
                    // This matches every item of the function, whatever the item's name.
                    RemoveAndRenumber(l => l.FunctionPartNumber == removeFunction.PartNumber && l.FuntionId == removeFunction.FunctionItemId);
                    return null;
                case RemoveConsumedSignalForDeleteLinkerManagerTokenRequest removeSignal:
                    RemoveAndRenumber(l => l.SignalId == removeSignal.SignalId);
                    return null;
                case GetAllConsumedSignalsLinkerManagerTokenRequest getAll:
                    // ToList builds a new list, but the links in it are the stored instances.
                    return new GetAllConsumedSignalsLinkerManagerTokenResponse(getAll, Ordered(_links).ToList());
                case GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest getItem:
                    return new GetConsumedSignalsByFunctionItemLinkerManagerTokenResponse(getItem,
                        Ordered(_links.Where(l => IsOfItem(l, getItem.PartNumber, getItem.FunctionItemId, getItem.FunctionItemName))).ToList());
                case GetConsumedSignalUsedLinkerManagerTokenRequest getUsed:
                    return new GetConsumedSignalUsedLinkerManagerTokenResponse(getUsed, Ordered(_links.Where(l => l.SignalId == getUsed.SignalId)).ToList());
                case ConsumedSignalsByFunctionTokenRequest getFunction:
                    return new ConsumedSignalsByFunctionTokenResponse(getFunction, Ordered(_links.Where(l => l.FuntionId == getFunction.FunctionId)).ToList());
                case ConsumedUsedConsumedSignalExceptDbTokenRequest getExceptDb:
                    return new ConsumedUsedConsumedSignalExceptDbTokenResponse(getExceptDb,
                        Ordered(_links.Where(l => l.FunctionPartNumber != DatabaseFunctionPartNumber)).ToList());
                case EditSequenceParameterLinkerManagerTokenRequest edit:
                    EditSequence(edit);
                    return null;
                case MoveUpEditSequenceParameterLinkerManagerTokenRequest moveUp:
                    // A move up from ordinal 0 targets -1, which Move ignores. A move down from
                    // the last ordinal is out of range in the same way.
                    Move(moveUp.ConsumedSignalObject, moveUp.Ordinal, moveUp.Ordinal - 1);
                    return null;
                case MoveDownEditSequenceParameterLinkerManagerTokenRequest moveDown:
                    Move(moveDown.ConsumedSignalObject, moveDown.Ordinal, moveDown.Ordinal + 1);
                    return null;
                case SwapConsumedSignalTokenRequest swap:
                    Swap(swap);
                    return null;
                case SwapAllConsumedSignalTokenRequest swapAll:
                    SwapAll(swapAll);
                    return null;
                case MoveToOtherConsumedSignalTokenRequest moveToOther:
                    MoveToOther(moveToOther);
                    return null;
                case CheckIfOtherFunctionMustBeChangedRequest check:
                    // Another function of that model also consumes the signal in that item.
                    return new CheckIfOtherFunctionMustBeChangedResponse(check, _links.Count(l => l.SignalId == check.SignalId
                        && l.FunctionPartNumber == check.FunctionPartNumber && l.FunctionItemName == check.FunctionItemStartName) > 1);
                default:
                    return null;
            }
        }

        protected override void OnReset()
        {
            // Only the links are cleared, and the same singleton instance stays in use.
            _links.Clear();
        }

        private static bool IsOfItem(ConsumedSignalObject link, string partNumber, int functionId, string itemName)
        {
            return link.FunctionPartNumber == partNumber && link.FuntionId == functionId && link.FunctionItemName == itemName;
        }

        private static IEnumerable<ConsumedSignalObject> Ordered(IEnumerable<ConsumedSignalObject> links)
        {
            // The sort groups links by item and then puts them in sequence order inside each item.
            return links.OrderBy(l => l.FunctionPartNumber).ThenBy(l => l.FuntionId).ThenBy(l => l.FunctionItemName).ThenBy(l => l.Ordinal);
        }

        private List<ConsumedSignalObject> ItemLinks(string partNumber, int functionId, string itemName)
        {
            // The result is a new list, so reordering it does not touch _links. Only the link
            // objects are shared with it.
            return _links.Where(l => IsOfItem(l, partNumber, functionId, itemName)).OrderBy(l => l.Ordinal).ToList();
        }

        /// <summary>
        /// Links the signal to the item, at the end or at <paramref name="ordinal"/> (the links from
        /// there on move one place down).
        /// </summary>
        private ConsumedSignalObject Insert(int signalId, string partNumber, int functionId, string itemName, IList<Option> options,
            int? ordinal, double sequenceRequestedState, int sequenceDelaySeconds)
        {
            var itemLinks = ItemLinks(partNumber, functionId, itemName);
            // A null ordinal means append. Any other ordinal is clamped into 0..count. For
            // example, with 3 links an ordinal of 7 gives position 3, and an ordinal of -2 gives
            // position 0.
            int position = Math.Min(Math.Max(ordinal ?? itemLinks.Count, 0), itemLinks.Count);
            var link = NewLink(signalId, partNumber, functionId, itemName, options, sequenceRequestedState, sequenceDelaySeconds);
            // Inserting into the sorted view is what pushes the later links down. With links at 0,
            // 1 and 2, an insert at 1 takes ordinal 1 and the old 1 and 2 become 2 and 3.
            itemLinks.Insert(position, link);
            _links.Add(link);
            // Renumber gives the new link its place as its ordinal, along with the links it pushed
            // down.
            Renumber(itemLinks);
            return link;
        }

        /// <summary>A link read back from a saved project keeps its ordinal as saved.</summary>
        private void Restore(RestoreConsumedSignalLinkerManagerTokenRequest request)
        {
            var link = NewLink(request.SignalId, request.PartNumber, request.FunctionItemId, request.FunctionItemName,
                request.ConsumedOptions, request.SequenceRequestedState, request.SequenceDelaySeconds);
            // No renumbering follows, so the ordinal stays exactly as the request gives it.
            link.Ordinal = request.Ordinal;
            // The restored link is marked unchanged, unlike a link added through Insert.
            link.IsChanged = false;
            _links.RemoveAll(l => l == link);
            _links.Add(link);
        }

        private static ConsumedSignalObject NewLink(int signalId, string partNumber, int functionId, string itemName, IList<Option> options,
            double sequenceRequestedState, int sequenceDelaySeconds)
        {
            return new ConsumedSignalObject
            {
                SignalId = signalId,
                FunctionPartNumber = partNumber,
                FuntionId = functionId,
                FunctionItemName = itemName,
                ConfiguredOptions = options ?? new List<Option>(),
                SequenceRequestedState = sequenceRequestedState,
                SequenceDelaySeconds = sequenceDelaySeconds,
                IsChanged = true,
                LastModified = DateTime.Now
            };
        }

        /// <summary>Removes the matching links and closes the gaps they leave in their items.</summary>
        private void RemoveAndRenumber(Func<ConsumedSignalObject, bool> match)
        {
            // ToList fixes the matches first, because removing from _links while the query still
            // enumerates it would throw.
            var removed = _links.Where(match).ToList();
            foreach (var link in removed)
            {
                _links.Remove(link);
            }
            // Only the items that lost links are renumbered. For example, an item with ordinals 0,
            // 1, 2 and 3 that loses 1 ends up with 0, 1 and 2.
            foreach (var item in removed.Select(l => (l.FunctionPartNumber, l.FuntionId, l.FunctionItemName)).Distinct())
            {
                Renumber(ItemLinks(item.FunctionPartNumber, item.FuntionId, item.FunctionItemName));
            }
        }

        private static void Renumber(IList<ConsumedSignalObject> itemLinks)
        {
            // Ordinals follow list position, so any gap or duplicate is closed.
            for (int i = 0; i < itemLinks.Count; i++)
            {
                // Only links whose ordinal really changes are marked changed and stamped.
                if (itemLinks[i].Ordinal != i)
                {
                    itemLinks[i].Ordinal = i;
                    itemLinks[i].IsChanged = true;
                    itemLinks[i].LastModified = DateTime.Now;
                }
            }
        }

        private ConsumedSignalObject Stored(ConsumedSignalObject link)
        {
            // This returns the instance held in _links that compares equal to the given link, or
            // null when none is held.
            return link == null ? null : _links.FirstOrDefault(l => l == link);
        }

        /// <summary>Changes the sequence step of a link (requested state, delay) and, with both ordinals, its place.</summary>
        private void EditSequence(EditSequenceParameterLinkerManagerTokenRequest request)
        {
            var link = Stored(request.ConsumedSignalObject);
            if (link == null)
            {
                return;
            }
            // Each sequence value changes only when the request gives it. The link is marked
            // changed even if neither value is given.
            if (request.SequenceRequestedState.HasValue)
            {
                link.SequenceRequestedState = request.SequenceRequestedState.Value;
            }
            if (request.SequenceDelaySeconds.HasValue)
            {
                link.SequenceDelaySeconds = request.SequenceDelaySeconds.Value;
            }
            link.IsChanged = true;
            link.LastModified = DateTime.Now;
            // The link is moved only when both ordinals are given.
            if (request.NewOrdinal.HasValue && request.OldOrdinal.HasValue)
            {
                Move(link, request.OldOrdinal.Value, request.NewOrdinal.Value);
            }
        }

        /// <summary>Moves the link at <paramref name="from"/> of its item to <paramref name="to"/>.</summary>
        private void Move(ConsumedSignalObject link, int from, int to)
        {
            if (link == null)
            {
                return;
            }
            // The link only selects the item. The entry that moves is whichever one sits at index
            // from in the ordinal-sorted view.
            var itemLinks = ItemLinks(link.FunctionPartNumber, link.FuntionId, link.FunctionItemName);
            // An index out of range on either side turns the call into a no-op.
            if (from < 0 || from >= itemLinks.Count || to < 0 || to >= itemLinks.Count)
            {
                return;
            }
            var moved = itemLinks[from];
            itemLinks.RemoveAt(from);
            // For example, moving 0 to 2 in [A, B, C] gives [B, C, A], and the links are
            // renumbered 0, 1, 2.
            itemLinks.Insert(to, moved);
            Renumber(itemLinks);
        }

        /// <summary>The two links exchange their signals (and the options configured for them).</summary>
        private void Swap(SwapConsumedSignalTokenRequest request)
        {
            // Without an ordinal, the first link with that signal in ordinal order is taken.
            var first = ItemLinks(request.PartNumberFirst, request.OwnerIdemIdFirst, request.FunctionItemNameFirst)
                .FirstOrDefault(l => l.SignalId == request.SignalIdFirst && (!request.OrdinalFirst.HasValue || l.Ordinal == request.OrdinalFirst));
            var second = ItemLinks(request.PartNumberSecond, request.OwnerIdemIdSecond, request.FunctionItemNameSecond)
                .FirstOrDefault(l => l.SignalId == request.SignalIdSecond && (!request.OrdinalSecond.HasValue || l.Ordinal == request.OrdinalSecond));
            // The swap happens only when both links are found.
            if (first == null || second == null)
            {
                return;
            }
            // Each link keeps its item and its ordinal and takes the other link's signal id. The
            // options come from the request, not from the other link.
            first.SignalId = request.SignalIdSecond;
            first.ConfiguredOptions = request.ConsumedOptionsSecond ?? new List<Option>();
            second.SignalId = request.SignalIdFirst;
            second.ConfiguredOptions = request.ConsumedOptionsFirst ?? new List<Option>();
            first.IsChanged = second.IsChanged = true;
            first.LastModified = second.LastModified = DateTime.Now;
        }

        /// <summary>The two items exchange all their links.</summary>
        private void SwapAll(SwapAllConsumedSignalTokenRequest request)
        {
            // Both views are taken before anything is relabelled, so the second list cannot pick
            // up links that were just moved out of the first item.
            var first = ItemLinks(request.PartNumberFirst, request.OwnerIdemIdFirst, request.FunctionItemNameFirst);
            var second = ItemLinks(request.PartNumberSecond, request.OwnerIdemIdSecond, request.FunctionItemNameSecond);
            // Ordinals are kept as they are, so each item takes over the other item's sequence
            // unchanged.
            MoveToItem(first, request.PartNumberSecond, request.OwnerIdemIdSecond, request.FunctionItemNameSecond);
            MoveToItem(second, request.PartNumberFirst, request.OwnerIdemIdFirst, request.FunctionItemNameFirst);
        }

        /// <summary>
        /// Every function of the model that consumes the signal in the start item consumes it in
        /// the stop item instead, after the links the stop item has.
        /// </summary>
        private void MoveToOther(MoveToOtherConsumedSignalTokenRequest request)
        {
            // The match ignores the function id, so links from every function of that part number
            // move.
            var moving = _links.Where(l => l.SignalId == request.SignalId && l.FunctionPartNumber == request.FunctionPartNumber
                                           && l.FunctionItemName == request.FunctionItemStartName).ToList();
            foreach (var link in moving)
            {
                // The start view is built before the link is renamed, so the link is still in it
                // and can be removed.
                var start = ItemLinks(link.FunctionPartNumber, link.FuntionId, request.FunctionItemStartName);
                var stop = ItemLinks(link.FunctionPartNumber, link.FuntionId, request.FunctionItemStopName);
                start.Remove(link);
                link.FunctionItemName = request.FunctionItemStopName;
                // Appending the link puts it after the stop item's links. With ordinals 0 and 1
                // already there, the moved link becomes 2.
                stop.Add(link);
                // Renumbering the start view closes the gap the moved link leaves behind.
                Renumber(start);
                Renumber(stop);
            }
        }

        private static void MoveToItem(IEnumerable<ConsumedSignalObject> links, string partNumber, int functionId, string itemName)
        {
            foreach (var link in links)
            {
                // Ordinals are not changed here. Callers keep each item's sequence as it was.
                link.FunctionPartNumber = partNumber;
                link.FuntionId = functionId;
                link.FunctionItemName = itemName;
                link.IsChanged = true;
                link.LastModified = DateTime.Now;
            }
        }
    }
}
