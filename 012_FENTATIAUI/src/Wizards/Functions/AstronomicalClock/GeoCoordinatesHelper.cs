using System;

namespace FENTATIA.UI.Wizards.Functions.AstronomicalClock
{
	public static class GeoCoordinatesHelper
	{
		public static GeoData GetGeoDataFromDecimal(double inputDecimal)
		{
			var data = new GeoData() { Decimal = inputDecimal };
			// Rounds to whole seconds before splitting, so 12.99999 becomes 46800 s, i.e. 13°0'0".
			data.Sec = (int)Math.Round(data.Decimal * 3600);
			// The degrees keep the sign; minutes and seconds are made positive, except below one
			// degree, where the first nonzero part carries the sign. Example: -12.5
			// gives -45000 s, so -12°30'0".
			var negative = data.Sec < 0;
			data.Deg = data.Sec / 3600;
			data.Sec = Math.Abs(data.Sec % 3600);
			data.Min = data.Sec / 60;
			data.Sec = data.Sec % 60;
			if (negative && data.Deg == 0)
			{
				if (data.Min != 0)
					data.Min = -data.Min;
				else
					data.Sec = -data.Sec;
			}
			return data;
		}

		public static GeoData GetGeoDataFromDMS(int deg, int min, int sec)
		{
			var data = new GeoData();
			data.Deg = deg;
			data.Min = min;
			data.Sec = sec;
			// The parts are summed as given, so 12,30,0 gives 45000 s, i.e. 12.5. For negative
			// degrees the minutes and seconds are subtracted, so -12,30,0 gives -12.5.
			data.Decimal = data.Deg < 0
				? data.Deg * 3600 - data.Min * 60 - data.Sec
				: data.Sec + data.Min * 60 + data.Deg * 3600;
			data.Decimal = Math.Round(data.Decimal / 3600, 7);
			return data;
		}

		public class GeoData
		{
			public int Deg
			{
				get;
				set;
			}
			public int Min
			{
				get;
				set;
			}
			public int Sec
			{
				get;
				set;
			}
			public double Decimal
			{
				get;
				set;
			}
		}
	}
}
