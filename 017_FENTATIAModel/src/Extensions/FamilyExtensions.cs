/*
 * Classifies a location by its Family: a car-park location is one in the Line or Lane family. Each
 * check returns false for a null location instead of throwing.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Extensions
{
	public static class FamilyExtensions
	{
		public static bool IsCarparkLocation(this ILocation location)
		{
			if (location == null) return false;
			return location.Family == ElementFamilies.Location__Line || location.Family == ElementFamilies.Location__Lane;
		}

		public static bool IsLineLocation(this ILocation location)
		{
			if (location == null) return false;
			return location.Family == ElementFamilies.Location__Line;
		}

		public static bool IsLaneLocation(this ILocation location)
		{
			if (location == null) return false;
			return location.Family == ElementFamilies.Location__Lane;
		}
	}
}
