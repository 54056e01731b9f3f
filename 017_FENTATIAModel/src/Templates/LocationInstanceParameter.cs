namespace FENTATIA.Model.Templates
{
	using FENTATIA.Model.Interfaces;

	using Common;

	public class LocationInstanceParameter : InstanceParameter
	{
		public LocationInstanceParameter()
		{
		}

		/// <summary>
		/// Goes through the part-number constructor, so the network family follows pnum and
		/// parentLoc becomes Location.
		/// </summary>
		public LocationInstanceParameter(string pnum, string name, ILocation parentLoc) : base(pnum, name, parentLoc)
		{
		}

		public LocationInstanceParameter(ElementFamilies family, int? uid, string name, int? parentLocation, Visibilities visibility = Visibilities.Visible)
			: base(family, uid, name, visibility)
		{
		}

		public int? ParentLocationUid { get; set; }
	}
}
