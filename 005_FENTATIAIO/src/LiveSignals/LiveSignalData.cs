/*
 * Holds one live-signal record read from an IDataFormatter. The constructor sets defaults and
 * creates the extra-strings dictionary, then ReadDataOnFormatter fills each scalar property from
 * the formatter in a fixed sequence and hands that same dictionary to ReadHashTableOf to fill.
 * Setters are private, so callers can only read the result.
 */
using SCMS = FENTATIA.IO.RemoteCommands.BaseCommand;
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.Extensions;

namespace FENTATIA.IO.LiveSignals
{
    [Serializable]
    public class LiveSignalData
    {
        private IDictionary<string, string> _additionalStrings;

        /// <summary>
        /// Uid and ClassRevision stay null until ReadDataOnFormatter runs. The dictionary must
        /// exist here because the reader fills this instance rather than replacing it.
        /// </summary>
        public LiveSignalData()
        {
            Uid = null;
            ClassRevision = null;

            FunctionState = 0;
            SignalInfo = 0;
            ModuleInfo = 0;
            AdditionalStrings = new Dictionary<string, string>();
        }

        public int? Uid { get; private set; }

        public int? ClassRevision { get; private set; }

        public double FunctionState { get; private set; }

        public ObjectTypes ObjectType { get; private set; }

        public string Name { get; private set; }

        public int LocationId { get; private set; }
        
        public SCMS.LiveServerCategories EnabledLiveServer { get; private set; }

        public string LastUpdateTimestamp { get; private set; }

        public string LastChangeTimestamp { get; private set; }

        public int SignalInfo { get; private set; }

        public ulong ModuleInfo { get; private set; }

        public IDictionary<string, string> AdditionalStrings
        {
            get { return _additionalStrings; }
            private set { _additionalStrings = value; }
        }

        internal void ReadDataOnFormatter(IDataFormatter formatter)
        {
            // The reads carry no keys, so each call takes the next value in sequence; reordering
            // these lines puts values into the wrong properties.
            Uid = formatter.ReadObjectAs<int>();
            ObjectType = (ObjectTypes)formatter.ReadObjectAs<int>();
            ClassRevision = formatter.ReadObjectAs<int>();
            Name = formatter.ReadObjectAs<string>();
            // The raw string is passed through the FromBase64String extension before it is kept as
            // the name.
            Name = Name.FromBase64String();
            FunctionState = formatter.ReadObjectAs<double>();
            LocationId = formatter.ReadObjectAs<int>();
            EnabledLiveServer = (SCMS.LiveServerCategories)formatter.ReadObjectAs<int>();
            LastUpdateTimestamp = formatter.ReadObjectAs<string>();
            LastChangeTimestamp = formatter.ReadObjectAs<string>();
            SignalInfo = formatter.ReadObjectAs<int>();
            // The int-to-uint cast wraps negatives in an unchecked context, so -1 becomes
            // 4294967295 before widening to ulong.
            ModuleInfo = (uint)formatter.ReadObjectAs<int>();

            formatter.ReadHashTableOf(_additionalStrings);
        }

        public override string ToString()
        {
            // The invariant culture keeps '.' as the decimal separator whatever the machine's
            // locale.
            return string.Format("LiveSignalData #{0}|{1}: {2} new value {3}",
                Uid,
                ObjectType,
                Name,
                FunctionState.ToString(CultureInfo.InvariantCulture));
        }
    }
}
