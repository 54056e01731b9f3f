namespace FENTATIA.Model.Management.ConfigurationCompile
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Interfaces;

    /// <summary>
    /// an address is a value to be allocated to an object
    /// it may be an hexa number, decimal, and so on.
    /// </summary>
    internal class Address : IResettable
    {
        #region MEMBERS

        public const int InvalidAddress = -1;

        /// <summary>
        /// List of elements using the current address
        /// </summary>
        private readonly HashSet<AddressedItem> _addressedItems;

        #endregion MEMBERS

        #region CTORS

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        /// <param name="addressValue">Value of the address.</param>
        public Address(int addressValue)
        {
            Value = addressValue;
            _addressedItems = new HashSet<AddressedItem>();
        }

        #endregion CTORS

        /// <summary>
        /// Gets the value of the address
        /// </summary>
        public int Value { get; private set; }

        public IEnumerable<AddressedItem> GetAddressedItems()
        {
            // Returns a snapshot copy, so callers may call AddItem or Remove while enumerating it
            // without invalidating the loop.
            return _addressedItems.ToList();
        }

        /// <summary>
        /// Gets the indication if connection is free (nobody is using it)
        /// </summary>
        public bool IsFree => _addressedItems.Count == 0;

        /// <summary>
        /// Reference an element to the address. It is possible to reference an element ID several times
        /// </summary>
        /// <param name="id">Id of the element to use the address.</param>
        /// <param name="ctx">Specific context for the Id</param>
        /// <param name="constraint">specific constraint for the addressed element</param>
        public void AddItem(int id, string ctx, AddressedConstraints constraint = AddressedConstraints.None)
        {
            var newItem = new AddressedItem { UId = id, ConsumedContext = ctx, Constraints = constraint };

            // Test the elements already in the collection before adding the new one
            if (_addressedItems.All(a => a != newItem))
            {
                // Equality ignores Constraints, so an item with the same id and context but
                // another constraint is not added; the first constraint stays.
                _addressedItems.Add(newItem);
            }
        }

        /// <summary>
        /// Add a new element to the manaer with all the needed informations to do so
        /// </summary>
        /// <param name="itemToAddressed"></param>
        public void AddItem(AddressedItem itemToAddressed)
        {
            // The set already rejects equal items; this scan adds a pass over every item but does
            // not change the result.
            if (_addressedItems.All(a => a != itemToAddressed))
            {
                _addressedItems.Add(itemToAddressed);
            }
        }

        /// <summary>
        /// Remove a reference for an Id to a connection given by its ID.
        /// Return true if the connection was connected to the element ID
        /// </summary>
        /// <param name="elementUid">Id of the element to no more use this connection</param>
        /// <returns></returns>
        public bool Remove(int elementUid)
        {
            // Drops every entry for this id whatever its context, so one component holding several
            // contexts on this address loses them all.
            return _addressedItems.RemoveWhere(a => a.UId == elementUid) > 0;
        }

        /// <summary>
        /// Test if a connection is used by a specific element
        /// </summary>
        /// <param name="elementUid">Element to test.</param>
        /// <returns></returns>
        public bool IsAddressed(int elementUid)
        {
            return _addressedItems.Any(a => a.UId == elementUid);
        }

        /// <summary>
        /// Test is the connection used by an element associated to a specific context
        /// </summary>
        /// <param name="elementToFind">element to search - Context can be empty</param>
        /// <returns></returns>
        public bool IsAddressed(AddressedItem elementToFind)
        {
            // With a context, the match needs the same id and a case-insensitive equal context.
            // With a null, empty or blank context, any entry with that id matches, whatever its
            // context.
            if (!string.IsNullOrWhiteSpace(elementToFind.ConsumedContext))
            {
                return _addressedItems.Contains(elementToFind);
            }

            // Example: a lookup for id 5 with no context finds an entry of id 5 with context
            // "PWM".
            return _addressedItems.Any(a => a.UId == elementToFind.UId);
        }

        #region IResettable Implementation

        public void Reset()
        {
            // Only the users are cleared; Value is kept, so the address becomes free again.
            _addressedItems.Clear();
        }

        #endregion

	/// <summary>
        /// An element addressed from the connection. It stores the element id and an option context (first use case is to specify the function which
        /// will be implemented from the addresser)
	    /// </summary>
	    public class AddressedItem
        {
            public AddressedItem()
            {
                Constraints = AddressedConstraints.None;
            }

            /// <summary>
            /// Id of a component but also a channel, etc...
            /// </summary>
            public int UId { get; set; }

            /// <summary>
            /// Optional context for the Id (eg. Modbus specific function, PWM, ...).
            /// </summary>
            public string ConsumedContext { get; set; }

            /// <summary>
            /// Constraint for the connection: should it be send to the coprro or only used by Scada
            /// </summary>
            public AddressedConstraints Constraints { get; set; }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                var item = obj as AddressedItem;

                if (item == null)
                {
                    return false;
                }

                // The context is compared without case, so "PWM" and "pwm" are equal; two null
                // contexts are equal, but null and empty are not.
                return (UId == item.UId) && (string.Compare(ConsumedContext, item.ConsumedContext, true, CultureInfo.InvariantCulture) == 0);
            }

            public static bool operator ==(AddressedItem item, AddressedItem obj)
            {
                // If both are null, or both are same instance, return true.
                if (ReferenceEquals(item, obj))
                {
                    return true;
                }

                // If one is null, but not both, return false.
                if (ReferenceEquals(item, null) || ReferenceEquals(obj, null))
                {
                    return false;
                }

                // Must stay in step with Equals and GetHashCode, because the set uses Equals while
                // AddItem tests with this operator.
                return (item.UId == obj.UId) && (string.Compare(item.ConsumedContext, obj.ConsumedContext, true, CultureInfo.InvariantCulture) == 0);
            }

            public static bool operator !=(AddressedItem obj1, AddressedItem obj2)
            {
                return !(obj1 == obj2);
            }


            public override int GetHashCode()
            {
                var result = 27;

                result = (13 * result) + UId.GetHashCode();
                // The context is hashed with an invariant-culture ignore-case comparer, so
                // contexts equal under Equals hash alike. A null context hashes as 0.
                result = (13 * result) + (ConsumedContext == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(ConsumedContext));

                return result;
            }
        }

    }
}
