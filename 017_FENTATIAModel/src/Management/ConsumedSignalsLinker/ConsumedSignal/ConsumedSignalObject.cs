namespace FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal
{
    using System;
    using System.Collections.Generic;

    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Options;

    /// <summary>
    /// Class used to store a consumed signal object 
    /// </summary>
    public class ConsumedSignalObject : IResettable, IEquatable<ConsumedSignalObject>
    {
        /// <summary>
        /// Instantiates a new class of type <see cref="ConsumedSignalObject" />
        /// </summary>
        public ConsumedSignalObject()
        {
            // Starts with an empty list so that readers never see null before anything is set.
            this.ConfiguredOptions = new List<Option>();
        }

        /// <summary>
        /// Gets the options configured for the input signal, which identifies the control handling those options.
        /// <para></para>
        /// These options (option indexes) are handled by the function that offers the signal with signalId
        /// </summary>
        public IList<Option> ConfiguredOptions { get; internal set; }

        /// <summary>
        /// Gets the date time stamp signifying the last time this record was modified
        /// </summary>
        public DateTime LastModified { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this instance of object has changed and needs to be saved in the database
        /// </summary>
        public bool IsChanged { get; internal set; }

        /// <summary>
        /// Gets the ordinal
        /// </summary>
        public int Ordinal { get; internal set; }

        /// <summary>
        /// Gets the request state
        /// </summary>
        public double SequenceRequestedState { get; internal set; }

        /// <summary>
        /// Gets the delay in seconds
        /// </summary>
        public int SequenceDelaySeconds { get; internal set; }

        /// <summary>
        /// Gets the functionId
        /// </summary>
        public int FuntionId { get; internal set; }

        /// <summary>
        /// Gets the functionItemName
        /// </summary>
        public string FunctionItemName { get; internal set; }

        /// <summary>
        /// Gets the FunctionPartNumber
        /// </summary>
        public string FunctionPartNumber { get; internal set; }

        /// <summary>
        /// Gets the SignalId
        /// </summary>
        public int SignalId { get; internal set; }

        /// <summary>
        /// Reset the signals
        /// </summary>
        public void Reset()
        {
        }

        /// <summary>
        /// Determines whether the given object equals this instance
        /// </summary>
        /// <param name="obj">
        /// The object was to compare for equality
        /// </param>
        /// <returns>
        /// flag that determines the equality of the objects
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument is never equal to this instance.
            if (obj == null)
            {
                return false;
            }

            // Objects that are not of this type fall through to the null check below and compare
            // unequal.
            var p = obj as ConsumedSignalObject;
            // Casting to object forces a reference check and bypasses the overloaded == operator.
            if ((object)p == null)
            {
                return false;
            }
            
            // Return true if the fields match:
            return (this.SignalId == p.SignalId) &&
                (this.Ordinal == p.Ordinal) &&
                (this.FunctionItemName == p.FunctionItemName) && 
                (this.FuntionId == p.FuntionId);
        }

        /// <summary>
        /// Computes the hash
        /// </summary>
        /// <returns>
        /// the size obtained of the hash.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes the same four fields that equality compares, so equal objects get equal
            // hashes. Example: SignalId 5, Ordinal 2, a null name and FuntionId 7 give
            // ((396*23+2)*23+0)*23+7 = 4819197.
            return ((((unchecked(17 * 23) + this.SignalId.GetHashCode()) * 23 + 
                this.Ordinal.GetHashCode()) * 23 + (this.FunctionItemName == null ? 0 : this.FunctionItemName.GetHashCode())) * 23 + 
                this.FuntionId.GetHashCode());
        }

        /// <summary>
        /// The equals.
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        public bool Equals(ConsumedSignalObject other)
        {
            // Options, sequence state, delay, part number and timestamps are ignored; only signal,
            // ordinal, item name and function id count.
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            // String == compares by value, and two null names count as equal.
            return (this.SignalId == other.SignalId) && 
                (this.Ordinal == other.Ordinal) && 
                (this.FunctionItemName == other.FunctionItemName) && 
                (this.FuntionId == other.FuntionId);
        }

        /// <summary>
        /// To check if the objects are equal or not
        /// </summary>
        /// <param name="a">
        /// first object to check for equality
        /// </param>
        /// <param name="b">
        /// second object to check for equality
        /// </param>
        /// <returns>
        /// flag that determines the equality of the objects
        /// </returns>
        public static bool operator ==(ConsumedSignalObject a, ConsumedSignalObject b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                // This also covers two nulls.
                return true;
            }

            // If one is null, but not both, return false.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                // Exactly one side is null here.
                return false;
            }

            // Return true if the fields match:
            return (a.SignalId == b.SignalId) &&
                (a.Ordinal == b.Ordinal) &&
                (a.FunctionItemName == b.FunctionItemName) &&
                (a.FuntionId == b.FuntionId);
        }

        /// <summary>
        /// To check if the objects are equal or not
        /// </summary>
        /// <param name="obj1">
        /// first object to check for equality
        /// </param>
        /// <param name="obj2">
        /// second object to check for equality
        /// </param>
        /// <returns>
        /// flag that determines the equality of the objects
        /// </returns>
        public static bool operator !=(ConsumedSignalObject obj1, ConsumedSignalObject obj2)
        {
            // Defined through == so the two operators always give opposite answers.
            return !(obj1 == obj2);
        }
    }
}
