/*
 * Holds one known error's message in seven languages under a numeric IdError. Equality, == and
 * hashing use IdError only, so entries with the same id but different texts count as equal.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.Management.CpyDataManager
{
    public class KnownErrorObject
    {
        public KnownErrorObject()
        {
            // Every language starts as an empty string, so unset translations read as empty rather
            // than null.
            It = string.Empty;
            En = string.Empty;
            De = string.Empty;
            Es = string.Empty;
            Fr = string.Empty;
            ZhCn = string.Empty;
            ZhHk = string.Empty;
        }

        #region properties

        public int IdError { get; set; }

        public string It { get; set; }
        public string En { get; set; }
        public string De { get; set; }
        public string Es { get; set; }
        public string Fr { get; set; }
        public string ZhCn { get; set; }
        public string ZhHk { get; set; }

        #endregion


        #region NON-VIRTUAL methods

        protected bool Equals(KnownErrorObject other) => IdError == other.IdError;
        /// <summary>
        /// IdError is settable and is the hash, so changing it while the object sits in a hashed
        /// collection loses the entry.
        /// </summary>
        public override int GetHashCode() => IdError.GetHashCode();

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var o = obj as KnownErrorObject;

            if (o == null) return false;
            return (IdError == o.IdError);
        }

        public static bool operator ==(KnownErrorObject a, KnownErrorObject b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            return (a.IdError == b.IdError);
        }

        public static bool operator !=(KnownErrorObject obj1, KnownErrorObject obj2)
        {
            return !(obj1 == obj2);
        }


        #endregion
    }
}
