namespace FENTATIA.ObjectModel.CommonReference
{
   using System.Text;

   /// <summary>
   /// The tool version string has the build date as its last dot-separated part.
   /// </summary>
   public class ToolVersion : UWP3Version
   {
      public override void UpdateFrom(string toolVersionStr)
      {
         // Example: "1.5.0.2020.2935" gives version "1.5.0.2020" and build date "2935".
         var split = toolVersionStr.Split('.');

         var builder = new StringBuilder();

         // lets skip the last index, because the last one does represent the buildnumber, exampe: 1.5.0.2020.2935
         for (var i = 0; i < split.Length - 1; i++)
         {
            builder.Append(split[i]);
            builder.Append(".");
         }

         // trim ending "." from _versionStr, because ParseVersionFrom does only accept VersionStr without ToolType
         var parseVersionStr = builder.ToString().TrimEnd('.');

         var buildDate = split[split.Length - 1];

         // A string without dots yields an empty version, and the base UpdateFrom then returns
         // early. The build date and tool type are not applied in that case.
         this.UpdateFrom(parseVersionStr, ToolVersionType.UWP3TOOL, buildDate);
      }

      public override string ToString()
      {
         // Appends the build date with a dot, the reverse of UpdateFrom above.
         return string.Format("{0}.{1}", FullVersionString, AppBuildDate);
      }
   }
}
