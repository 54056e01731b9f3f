using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
	/// <summary>
	/// Type-8 DALI dimmer mapping option; it holds only an owner.
	/// </summary>
	[Serializable]
	public class OptionDaliDimmerType8Mapping : Option
	{
		public OptionDaliDimmerType8Mapping() : base(OptionFamilies.Module_DimmerDaliType8Mapping)
		{
		}

		/// <summary>
		/// Chains to the parameterless constructor and sets Owner afterwards, instead of passing
		/// the owner to the base constructor as the sibling options do.
		/// </summary>
		public OptionDaliDimmerType8Mapping(IElement owner) : this()
		{
			this.Owner = owner;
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
