/*
 * Describes a contiguous, inclusive range of register addresses with its word count, and offers
 * containment, capacity and merge checks. NumOfWords is stored apart from StartAddress and
 * StopAddress and is never recomputed from them, so callers must keep the three consistent. A
 * merge adds the two word counts and takes the outer bounds.
 */
using System;
using System.Diagnostics;

namespace FENTATIA.Model.Management.Modbus.Slave
{
    [DebuggerDisplay("Segment Start:{StartAddress} - Stop:{StopAddress} - Words:{NumOfWords}")]
    public class Segment
    {
        public int StartAddress { get; set; }
        public int NumOfWords { get; set; }
        public int StopAddress { get; set; }
        public bool Includes(int address)
        {
            // Both bounds are inclusive: a segment 10..19 includes 10 and 19 but not 20.
            if (address >= StartAddress && address <= StopAddress)
            {
                return true;
            }

            return false;
        }
        public bool Includes(Segment s)
        {
            if (s == null)
            {
                return false;
            }

            // True only when s lies wholly inside this segment; a partial overlap such as 15..25
            // against 10..19 gives false.
            if (s.StartAddress >= StartAddress && s.StopAddress <= StopAddress)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Capacity is judged from NumOfWords alone, not from the address span.
        /// </summary>
        public bool CanHold(int width)
        {
            if (NumOfWords >= width)
            {
                return true;
            }

            return false;
        }
        public Segment Merge(Segment right)
        {
            return Segment.MergeRight(this, right);
        }
        /// <summary>
        /// Follows MergeRight's rules: one null side counts as mergeable because MergeRight then
        /// returns the other side, while two nulls are rejected.
        /// </summary>
        public static bool CanMergeRight(Segment left, Segment right)
        {
            if (left == null && right == null)
            {
                return false;
            }

            if (left == null || right == null)
            {
                return true;
            }

            if (System.Object.ReferenceEquals(right, left))
            {
                return true;
            }

            if (left.StopAddress == (right.StartAddress - 1))
            {
                return true;
            }

            return false;
        }
        public static Segment MergeRight(Segment left, Segment right)
        {
            if (left == null || right == null)
            {
                if (left != null)
                {
                    return left;
                }

                return right;
            }

            if (System.Object.ReferenceEquals(right, left))
            {
                return right;
            }

            // Only touching segments merge. Left 10..19 (10 words) with right 20..24 (5 words)
            // passes because 20 - 1 = 19, giving 10..24 with 15 words; a right side of 21..24, or
            // an overlapping one, returns null.
            if (left.StopAddress != (right.StartAddress - 1))
            {
                return null;
            }

            return new Segment
            {
                StartAddress = left.StartAddress,
                NumOfWords = left.NumOfWords + right.NumOfWords,
                StopAddress = right.StopAddress 
            };
        }
    }
}
