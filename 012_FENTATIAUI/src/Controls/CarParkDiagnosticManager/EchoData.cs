/*
 * Holds one echo from a sensor as a bindable object whose setters raise a change notification
 * through the base class only when the stored value differs. Distance and power are stored at full
 * precision but read back rounded to two decimals. Equality, hashing and the operators all rest on
 * the echo index alone.
 */
using System;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    /// <summary>
    /// Définit un echo récupéré par un capteur
    /// </summary>
    public class EchoData : BaseViewModel
    {
        #region Field

        private double _distance;
        private double _power;
        private int _echoIndex;
        private int maskIndex;

        #endregion Field

        #region Properties

        /// <summary>
        /// Récupère ou définit la distance de l'écho
        /// </summary>
        public double Distance
        {
            set
            {
                // Compares the raw stored value, not the rounded one, so setting 1.234 and then
                // 1.2341 still notifies although both read as 1.23.
                if (_distance != value)
                {
                    _distance = value;
                    OnPropertyChanged("Distance");
                }
            }

            get
            {
                // Rounding happens on every read; for example, 3.14159 reads as 3.14.
                return Math.Round(_distance, 2);
            }
        }

        /// <summary>
        /// Récupère ou définit la puissance de l'écho
        /// </summary>
        public double Power
        {
            set
            {
                if (_power != value)
                {
                    _power = value;
                    OnPropertyChanged("Power");
                }
            }

            get
            {
                return Math.Round(_power, 2);
            }
        }

        /// <summary>
        /// Récupère ou définit l'index de l'écho
        /// </summary>
        public int EchoIndex
        {
            set
            {
                if (_echoIndex != value)
                {
                    _echoIndex = value;
                    OnPropertyChanged("EchoIndex");
                }
            }

            get
            {
                return _echoIndex;
            }
        }

        /// <summary>
        /// Récupère ou définit l'index du mask à envoyer
        /// </summary>
        public int MaskIndex
        {
            set
            {
                if (maskIndex == value)
                    return;
                maskIndex = value;
                OnPropertyChanged("MaskIndex");
            }

            get
            {
                return maskIndex;
            }
        }

        #endregion Properties

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (!(obj is EchoData other))
                return false;

            // Two echoes with the same index are equal even when distance, power or mask index
            // differ.
            return EchoIndex == other.EchoIndex;
        }

        public override int GetHashCode()
        {
            // Hashes the same field Equals compares, so equal echoes share a hash code.
            return EchoIndex.GetHashCode();
        }

        public static bool operator ==(EchoData a, EchoData b)
        {
            // Also covers both arguments being null, which counts as equal.
            if (ReferenceEquals(a, b))
                return true;
            // The casts to object keep this null test from calling this operator again.
            if ((object)a == null || (object)b == null)
                return false;

            return a.EchoIndex == b.EchoIndex;
        }

        public static bool operator !=(EchoData obj1, EchoData obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
