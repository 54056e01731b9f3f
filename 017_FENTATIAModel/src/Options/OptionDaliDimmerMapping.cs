using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
	/// <summary>
	/// DALI dimmer mapping option of a DALI gateway module; it holds only an owner (the module),
	/// from which the mapping editor and the DALI discovery windows reach the module's signals.
	/// </summary>
	[Serializable]
	public class OptionDaliDimmerMapping : Option
	{
		public OptionDaliDimmerMapping() : base(OptionFamilies.Module_DimmerDaliMapping)
		{
		}

		public OptionDaliDimmerMapping(IElement owner) : base(OptionFamilies.Module_DimmerDaliMapping, owner)
		{
		}

		/// <summary>
		/// Return string value to be stored in the ParameterEntity table
		/// </summary>
		public override string GetAsTag()
		{
			return string.Empty;
		}

		public override void Reset()
		{
		}
	}
}
