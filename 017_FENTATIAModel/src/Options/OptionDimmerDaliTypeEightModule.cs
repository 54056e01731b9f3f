/*
 * Holds one dimmer module's addressing, status, group, level and fade values, plus the Tc values,
 * as plain auto-properties. Nothing here validates, derives or links these values, and no setter
 * calls OnPropertyChanged. Byte-typed members are limited to 0..255 by their type, while
 * BallastIndex and the Tc members are ints with no bound.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Options
{
	[Serializable]
	public class OptionDimmerDaliTypeEightModule : Option
	{
		public int BallastIndex { get; set; }

		public byte SignalConfiguredStatus { get; set; }

		public byte DiscoveryItemStatus { get; set; }

		public byte Rdn0 { get; set; }

		public byte Rdn1 { get; set; }

		public byte Rdn2 { get; set; }

		public byte NewSA { get; set; }

		public byte OldSA { get; set; }

		public byte ErrorCounter { get; set; }

		/// <summary>
		/// Sixteen independent membership flags; any combination is allowed, including none or all
		/// of them.
		/// </summary>
		public bool Group1 { get; set; }

		public bool Group2 { get; set; }

		public bool Group3 { get; set; }

		public bool Group4 { get; set; }

		public bool Group5 { get; set; }

		public bool Group6 { get; set; }

		public bool Group7 { get; set; }

		public bool Group8 { get; set; }

		public bool Group9 { get; set; }

		public bool Group10 { get; set; }

		public bool Group11 { get; set; }

		public bool Group12 { get; set; }

		public bool Group13 { get; set; }

		public bool Group14 { get; set; }

		public bool Group15 { get; set; }

		public bool Group16 { get; set; }

		public byte TypeByte0 { get; set; }

		public byte TypeByte1 { get; set; }

		public byte TypeByte2 { get; set; }

		public byte TypeByte3 { get; set; }

		public byte PhysicalMinLevel { get; set; }

		public byte MinLevel { get; set; }

		public byte MaxLevel { get; set; }

		public byte PowerOnLevel { get; set; }

		public byte SystemFailureLevel { get; set; }

		public byte FadeTime { get; set; }

		public byte FadeRate { get; set; }

		//DIMMER TYPE 8 NUMBERS

		public int TcPhysicalMin { get; set; }

		/// <summary>
		/// Because the Tc values are ints, they are not capped at 255 like the byte levels above,
		/// and nothing orders min below max.
		/// </summary>
		public int TcPhysicalMax { get; set; }

		public int TcMin { get; set; }

		public int TcMax { get; set; }

		public int TcPowerOnLevel { get; set; }

		public int TcSystemFailureLevel { get; set; }

        public bool IsLinked { get; set; }

        public OptionDimmerDaliTypeEightModule(IElement owner) : base(OptionFamilies.Module_DimmerDaliTypeEight, owner)
		{
		}

		public OptionDimmerDaliTypeEightModule() : base(OptionFamilies.Module_DimmerDaliTypeEight)
		{
		}

		/// <summary>
		/// Return string value to be stored in the ParameterEntity table
		/// </summary>
		public override string GetAsTag()
		{
			string result = string.Empty;
			return result;
		}

		public override void Reset()
		{
		}
	}
}
