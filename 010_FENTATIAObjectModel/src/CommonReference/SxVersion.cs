/*
 * Holds a dotted version (major, minor, revision) with an optional two-digit build date, a tool
 * type and a controller image, and converts it to and from text. ToString(true, true) writes the
 * form that UpdateFrom(string) reads back, for example "1.2.1.17051502 - SbTool", so the two must
 * change together. UpdateFrom(Version, ...) fills the same fields from a System.Version and an
 * eight-digit build string, GetCopy duplicates every field, and the image check compares a digit
 * string with ControllerImage.
 */
namespace FENTATIA.ObjectModel.CommonReference
{
   using System;
   using System.Linq;
   using System.Text;

   using FENTATIA.Extensions;

   [Serializable]
   public class SxVersion
   {
      #region hasmembers
      private ToolVersionType _toolType;
      #endregion hasmembers

      /// <summary>
      /// The integer values matter: ToString writes the number, and both UpdateFrom overloads cast
      /// an integer straight to this enum, so a number outside 0..3 is kept as an unnamed value
      /// rather than rejected.
      /// </summary>
      public enum Revisions
      {
         Alpha = 0,
         Beta = 1,
         ReleaseCandidate = 2,
         Final = 3,
      }

      #region properties

      public int Major { get; set; }

      public int Minor { get; set; }

      public Revisions Revision { get; set; }

      public int Day { get; set; }

      public int Month { get; set; }

      public int Year { get; set; }

      public int DailyBuild { get; set; }

      public ToolVersionType ToolType
      {
         get
         {
            return this._toolType;
         }
         private set
         {
            this._toolType = value;
         }
      }

      public string ControllerImage { get; set; }

      #endregion properties

      public override string ToString()
      {
         return this.ToString(false, false);
      }

      /// <summary>
      /// For example Major 1, Minor 2, Beta, Year 17, Month 5, Day 15, DailyBuild 2 and SBTOOL give
      /// "1.2.1.17051502 - SbTool"; a tool type not listed in the switch appends nothing.
      /// </summary>
      public string ToString(bool fullVersion, bool includeProductType)
      {
         var sb = new StringBuilder();
         sb.Append(this.Major.ToStringInvariantCulture());
         sb.Append(".");
         sb.Append(this.Minor.ToStringInvariantCulture());
         sb.Append(".");
         sb.Append(((int)this.Revision).ToStringInvariantCulture());
         if (fullVersion)
         {
            sb.Append(".");
            // PadLeft keeps each field two characters wide, so readers can cut the date part at
            // offsets 0, 2, 4 and 6.
            sb.Append(this.Year.ToStringInvariantCulture().PadLeft(2, '0'));
            sb.Append(this.Month.ToStringInvariantCulture().PadLeft(2, '0'));
            sb.Append(this.Day.ToStringInvariantCulture().PadLeft(2, '0'));
            sb.Append(this.DailyBuild.ToStringInvariantCulture().PadLeft(2, '0'));
         }

         if (includeProductType)
         {
            switch (this.ToolType)
            {
               case ToolVersionType.SHTOOL:
                  sb.Append(" - ShTool");
                  break;
               case ToolVersionType.SBTOOL:
                  sb.Append(" - SbTool");
                  break;
               case ToolVersionType.SBPTOOL:
                  sb.Append(" - SbpTool");
                  break;
               case ToolVersionType.SATOOL:
                  sb.Append(" - SaTool");
                  break;
               default:
                  break;
            }
         }

         return sb.ToString();
      }

      /// <summary>
      /// Updates a SxVersion object with new values
      /// </summary>
      /// <param name="appVersion">System version object</param>
      /// <param name="buildNr">Build nr string</param>
      /// <param name="tType">Tool Type to update</param>
      /// <param name="controllerImage">firmware string</param>
      public void UpdateFrom(Version appVersion, string buildNr, ToolVersionType tType, string controllerImage)
      {
         // buildNr is read as YYMMDDNN; if it is shorter than eight characters or not numeric,
         // Substring or Convert throws after Major, Minor and Revision are already assigned.
         this.Major = appVersion.Major;
         this.Minor = appVersion.Minor;
         this.Revision = (Revisions)appVersion.Build;
         this.Year = Convert.ToInt32(buildNr.Substring(0, 2));
         this.Month = Convert.ToInt32(buildNr.Substring(2, 2));
         this.Day = Convert.ToInt32(buildNr.Substring(4, 2));
         this.DailyBuild = Convert.ToInt32(buildNr.Substring(6, 2));
         this.ControllerImage = controllerImage;
         this.ToolType = tType;
      }

      public void UpdateFrom(string version)
      {
         // Splitting on both '.' and '-' turns "1.2.1.17051502 - SbTool" into "1", "2", "1",
         // "17051502 " and " SbTool"; Convert.ToInt32 accepts the stray spaces. Fewer than three
         // parts throws IndexOutOfRangeException.
         var versionParts = version.Split(new char[] { '.', '-' });
         this.Major = Convert.ToInt32(versionParts[0]);
         this.Minor = Convert.ToInt32(versionParts[1]);
         this.Revision = (Revisions)Convert.ToInt32(versionParts[2]); // toolRevision
         // The date is read when present (a fourth part before any " - " suffix) and the tool only
         // when a tool suffix is present. Without them they keep their earlier values.
         if (versionParts.Length > 4 || (versionParts.Length == 4 && !version.Contains("-")))
         {
            this.Year = Convert.ToInt32(versionParts[3].Substring(0, 2)); // toolBuildYear);
            this.Month = Convert.ToInt32(versionParts[3].Substring(2, 2)); //toolBuildMonth);
            this.Day = Convert.ToInt32(versionParts[3].Substring(4, 2)); //toolBuildDay);
            this.DailyBuild = Convert.ToInt32(versionParts[3].Substring(6, 2)); //toolBuildNr);
            // The suffix is upper-cased and trimmed before it is compared with the enum names, so
            // " SbTool" matches SBTOOL; an unknown name leaves ToolType unchanged.
            string tool = versionParts.Length > 4 ? versionParts[4].ToUpperInvariant().Trim() : string.Empty;
            if (tool.Equals(ToolVersionType.SHTOOL.ToString()))
            {
               this.ToolType = ToolVersionType.SHTOOL;
            }
            else if (tool.Equals(ToolVersionType.SBTOOL.ToString()))
            {
               this.ToolType = ToolVersionType.SBTOOL;
            }
            else if (tool.Equals(ToolVersionType.SATOOL.ToString()))
            {
               this.ToolType = ToolVersionType.SATOOL;
            }
            else if (tool.Equals(ToolVersionType.SBPTOOL.ToString()))
            {
               this.ToolType = ToolVersionType.SBPTOOL;
            }
         }
      }

      public SxVersion GetCopy()
      {
         return new SxVersion
         {
            Major = this.Major,
            Minor = this.Minor,
            Revision = this.Revision,
            Year = this.Year,
            Month = this.Month,
            Day = this.Day,
            DailyBuild = this.DailyBuild,
            ToolType = this.ToolType,
            ControllerImage = this.ControllerImage,
         };
      }

      public static SxVersion FromString(string version)
      {
         // Only Major is read; every other field keeps its default value and ControllerImage stays
         // null.
         string[] versionParts = version.Split(new char[] { '.', '-' });
         var sxVersion = new SxVersion
         {
            Major = Convert.ToInt32(versionParts[0]),
         };

         return sxVersion;
      }

      public bool IsCompatibleImageVersionForControllerFinderWindow(string imageToCheck)
      {
         if (string.IsNullOrEmpty(imageToCheck) == true)
         {
            return false;
         }

         // Null, empty or space-containing input gives false; otherwise true means the input's
         // digits form a lower number than ControllerImage without its "R" characters, for example
         // "045R" against "050R" gives 45 < 50, true.
         string[] imageToCheckArray = imageToCheck.Split(' ');
         if (imageToCheckArray.Length != 1) // normally there was only one string
         {
            return false;
         }

         string pureNumbers = new string(imageToCheckArray[0].Where(char.IsDigit).ToArray());

         try
         {
            int image1;
            // If the digits do not parse, for instance when there are none, TryParse leaves image1
            // at 0.
            if (int.TryParse(pureNumbers, out image1))
            {
               image1 = Convert.ToInt32(pureNumbers);
            }

            // A null or non-numeric ControllerImage throws here, and the catch turns any exception
            // into false.
            int image2 = Convert.ToInt32(this.ControllerImage.Replace("R", ""));

            return image1 < image2;
         }
         catch
         {
            return false;
         }
      }
   }
}
