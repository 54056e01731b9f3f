/*
 * Holds one rule for a driver variable: the driver and group ids, the variable name, two config
 * types with their values, an optional VmucValue and a post formula. GetCopy, Equals and
 * GetHashCode all work over the same nine properties. Two rules compare equal exactly when all of
 * these match.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class DriverVarRules
    {
        public Int64 IdDriver { get; set; }

        public Int32 IdDrvGroup { get; set; }

        public string VarName { get; set; }

        public Int32 CfgType { get; set; }
        public Int32 CfgType2 { get; set; }
        public decimal Value { get; set; }
        public decimal Value2 { get; set; }
        public decimal? VmucValue { get; set; }

        public Int32 PostFormula { get; set; }

        /// <summary>
        /// Every property is a value type or a string, so the copy shares no mutable state with the
        /// original. Changing either one leaves the other unchanged.
        /// </summary>
        public DriverVarRules GetCopy()
        {
            var copy = new DriverVarRules()
            {
                IdDriver = this.IdDriver,
                IdDrvGroup = this.IdDrvGroup,
                VarName = this.VarName,
                CfgType = this.CfgType,
                CfgType2 = this.CfgType2,
                Value = this.Value,
                Value2 = this.Value2,
                VmucValue = this.VmucValue,
                PostFormula = this.PostFormula
            };

            return copy;
        }

        public override bool Equals(object? obj)
        {
            if (obj is DriverVarRules other)
            {
                // Null VmucValue on both sides counts as equal. Decimal comparison ignores scale,
                // so Value 1.0 equals Value 1.00. Null and objects of other types return false.
                return this.IdDriver == other.IdDriver &&
                    this.IdDrvGroup == other.IdDrvGroup &&
                    this.VarName == other.VarName &&
                    this.CfgType == other.CfgType &&
                    this.CfgType2 == other.CfgType2 &&
                    this.Value == other.Value &&
                    this.Value2 == other.Value2 &&
                    this.VmucValue == other.VmucValue &&
                    this.PostFormula == other.PostFormula;
            }
            return false;
        }
        /// <summary>
        /// Hashes exactly the properties Equals compares, so equal rules hash alike. Null VarName
        /// and null VmucValue each hash to 0. All properties are settable, so a rule changed after
        /// being put in a hashed collection hashes differently and may not be found again.
        /// </summary>
        public override int GetHashCode()
        {
            int hashcode = -2049778442;

            hashcode = hashcode * -1521134295 + IdDriver.GetHashCode();
            hashcode = hashcode * -1521134295 + IdDrvGroup.GetHashCode();
            hashcode = hashcode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(VarName);
            hashcode = hashcode * -1521134295 + CfgType.GetHashCode();
            hashcode = hashcode * -1521134295 + CfgType2.GetHashCode();
            hashcode = hashcode * -1521134295 + Value.GetHashCode();
            hashcode = hashcode * -1521134295 + Value2.GetHashCode();
            hashcode = hashcode * -1521134295 + VmucValue.GetHashCode();
            hashcode = hashcode * -1521134295 + PostFormula.GetHashCode();

            return hashcode;
        }
    }
}
