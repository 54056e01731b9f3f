/*
 * Models records read for an SCC import: locations that form a tree through Parent and Leafs,
 * modules placed at a location, and signals. Each kind derives from SccBase, whose identity is its
 * SourceLine compared case-insensitively with the invariant culture. Equals, GetHashCode and ==
 * all use that rule, so two records whose lines differ only in casing count as the same in sets
 * and dictionaries. Selection and import flags and an optional installed element id are mutable
 * state on every record.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.ImportSccFile
{
    public abstract class SccBase
    {
        public string SourceLine { get; internal set; }
        public bool MatchSourceLine(string lineToCheck)
        {
            // A null SourceLine matches only a null line to check, because string.Compare returns
            // 0 only when both are null.
            return string.Compare(SourceLine, lineToCheck, StringComparison.InvariantCultureIgnoreCase) == 0;
        }
        public bool IsSelected { get; set; }
        public bool IsAlreadyImported { get; set; }
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            SccBase nodeValue = obj as SccBase;
            if (nodeValue == null) { return false; }
            return string.Compare(SourceLine, nodeValue.SourceLine, StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        public override int GetHashCode()
        {
            // Uses the same comparer as Equals so that records equal by line hash alike; a null
            // line hashes to 0.
            return SourceLine == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(SourceLine) * 8;
        }

        public static bool operator ==(SccBase a, SccBase b)
        {
            // Catches the same instance and the case where both are null, before any member is
            // read.
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            // Casting to object avoids calling this operator again.
            if (((object)a) == null || ((object)b) == null)
            {
                return false;
            }
            return string.Compare(a.SourceLine, b.SourceLine, StringComparison.InvariantCultureIgnoreCase) == 0;
        }
        public static bool operator !=(SccBase a, SccBase b)
        {
            return !(a == b);
        }

        protected SccBase() {}

        public int? InstalledElementId { get; set; }

        public string ImportCode { get; internal set; }
    }

    public class SccLocation : SccBase
    {
        public enum SccLocationType
        {
            Undefined,
            Root,
            Building,
            Floor,
            Room,
            Location,
            Cabinet,
            Subcabinet
        }
        public SccLocation()
        {
            Parent = null;
            Leafs = new List<SccLocation>();
            // Locations are selected from the start; the SccBase constructor sets no flag.
            IsSelected = true;
        }

        public SccLocation(string locationType, string name) : this()
        {
            var tempLocationType = SccLocationType.Undefined;
            // Parsing ignores case, so "room" gives Room; a type that fails to parse falls back to
            // 0, which is Undefined.
            LocationType = Enum.TryParse(locationType, true, out tempLocationType) ? tempLocationType : 0;
            Name = name;
        }

        public SccLocation Parent { get; set; }
        public List<SccLocation> Leafs { get; set; }
        public SccLocationType LocationType { get; set; }
        public string Name { get; set; }
    }

    public class SccModule : SccBase
    {
        /// <summary>
        /// Leaves every value null, including the location.
        /// </summary>
        public SccModule() : this(null, null, null, null, null) {}
        public SccModule(int? mid, string pNum, string name, int? bus, SccLocation location)
        {
            MiD = mid;
            PNum = pNum;
            Name = name;
            Bus = bus;
            Location = location;
        }

        public int? MiD { get; set; }
        public string PNum { get; set; }
        public string Name { get; set; }
        public int? Bus { get; set; }
        public SccLocation Location { get; set; }
    }

    public class SccSignal : SccBase
    {
        public SccSignal() : this(null, null, SccSignalDirections.None, null, null, null, null, null)
        { }
        public SccSignal(int? group, int? channel, SccSignalDirections signalDirection, int? mid, string alias, int? lpt, int? sid, int? mio)
        {
            Group = group;
            Channel = channel;
            SignalDirection = signalDirection;
            Mid = mid;
            Alias = alias;
            LpT = lpt;
            Sid = sid;
            Mio = mio;
        }

        public enum SccSignalDirections
        {
            /// <summary>
            /// The numbers are explicit and Output is 0, so default(SccSignalDirections) is Output;
            /// the parameterless constructor sets None deliberately.
            /// </summary>
            None = -1,
            Input = 1,
            Output = 0,
            InputOutput = 2
        }

        public int? Group { get; set; }
        public int? Channel { get; set; }
        public SccSignalDirections SignalDirection { get; set; }
        public int? Mid { get; set; }
        public string Alias { get; set; }
        public int? LpT { get; set; }
        public int? Sid { get; set; }
        public int? Mio { get; set; }
    }
}
