/*
 * Describes a car park object by id, type, lane, line, position and bay. Equals, == and the hash
 * use ObjectId only, while CompareTo orders by lane, then line, then position through a packed
 * integer, so sorting and equality use different keys.
 */
using System;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.Management.CarParkLlpManager
{
    public class CarParkLlpObject : IComparable<CarParkLlpObject>
    {

        public int ObjectId { get;  set; }

        public ObjectType ObjectType { get; set; }
        
        public int Lane { get; set; }

        public int Line { get; set; }

        public int Position { get; set; }

        public int BayId { get; set; }

        public string GetLineLanePositionToString()
        {
            string linelanePos = Lane.ToString() + "." + Line.ToString() + "." + Position.ToString();//1=Lane.2=Line.3=Position
            return linelanePos;
        }

        public int GetLineLanePositionToInt()
        {
            // Packs the values as Lane*1000000 + Line*1000 + Position, so the same values give
            // 2005007. The order follows lane, line, position only while Line and Position stay in
            // 0..999, and a Lane above 2147 exceeds int range.
            int linelanePos = (1000000 * Lane) + (1000 * Line) + Position;//1=Lane.2=Line.3=Position
            return linelanePos;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var o = obj as CarParkLlpObject;

            if (o == null) return false;
            return (ObjectId == o.ObjectId);
        }

        public override int GetHashCode() { return ObjectId.GetHashCode() * 10; /*notice I multiply so the hash is different from what it would be returning int id, not not overlap*/ }

        public int CompareTo(CarParkLlpObject other)
        {
            // other must not be null, since calling its method would throw.
            var mapAPosition = GetLineLanePositionToInt();
            var mapBPosition = other.GetLineLanePositionToInt();

            return mapAPosition.CompareTo(mapBPosition);
        }

        public static bool operator ==(CarParkLlpObject a, CarParkLlpObject b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            return (a.ObjectId == b.ObjectId);

        }

        public static bool operator !=(CarParkLlpObject obj1, CarParkLlpObject obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
