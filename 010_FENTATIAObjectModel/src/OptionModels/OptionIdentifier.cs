using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels
{
    /// <summary>
    /// Attributes that are used to quickly verify the identity of an item, but not to search for it
    /// </summary>
    public class OptionIdentifier : IOptionIdentifier
    {
        /// <summary>
        /// Constructor in which all the properties needed to manage an item are specified
        /// </summary>
        public OptionIdentifier(int ownerId, string sysName, string ctx)
        {
            OwnerId = ownerId;
            SystemName = sysName;
            Context = ctx;
        }

        /// <summary>
        /// Constructor assuming an empty context
        /// </summary>
        public OptionIdentifier(int ownerId, string sysName) : this(ownerId, sysName, string.Empty)
        {

        }

        /// <summary>
        /// Constructor for creating an empty identifier.
        /// The property values are empty
        /// </summary>
        public OptionIdentifier() : this(-1, string.Empty, string.Empty)
        {

        }

        /// <summary>
        /// System name of the item
        /// </summary>
        public string SystemName { get; set; }


        /// <summary>
        /// Id of the item's owner
        /// </summary>
        public int OwnerId { get; set; } = 0;

        /// <summary>
        /// Type of item
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// Compares the item with another object
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var second = obj as OptionIdentifier;
            if (second == null)
            {
                return false;
            }

            return (OwnerId == second.OwnerId) &&
                    (SystemName == second.SystemName) &&
                    (Context == second.Context);
        }

        /// <summary>
        /// Calculates the hashing code of the identifier
        /// </summary>
        public override int GetHashCode()
        {
            // Any identifiers that Equals treats as equal always produce the same hash, as it
            // requires.
            return (OwnerId.GetHashCode() * 2) +
                    (SystemName.GetHashCode() * 3) +
                    (Context.GetHashCode() * 4);
        }

        // **********************
        // Operator: ==
        // **********************
        /// <summary>
        /// Operator overload for comaring two OptionIdentifier.
        /// </summary>
        public static bool operator ==(OptionIdentifier a, OptionIdentifier b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            return (a.OwnerId == b.OwnerId) &&
                    (a.SystemName == b.SystemName) &&
                    (a.Context == b.Context);
        }
        public static bool operator !=(OptionIdentifier obj1, OptionIdentifier obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
