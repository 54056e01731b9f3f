/*
 * Instance parameters for a function item, adding an involvement flag and an ordinal counter; the
 * uid-first constructor reorders its arguments for the base.
 */
namespace FENTATIA.Model.Templates
{
	using Common;

	internal class FunctionItemInstanceParameters : InstanceParameter
	{
		public FunctionItemInstanceParameters()
		{
		}

		public FunctionItemInstanceParameters(int uid, ElementFamilies family, string name, Visibilities visibility)
			: base(family, uid, name, visibility)
		{
		}

		public bool IsInvolved { get; set; }

        public int OrdinalCounter { get; set; }
	}
}
