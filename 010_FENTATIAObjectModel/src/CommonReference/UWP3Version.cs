namespace FENTATIA.ObjectModel.CommonReference
{
   using System;
   using System.Text.RegularExpressions;

   /// <summary>
   /// Version parsed from strings like "3.1.0.241.4FW", with optional image, milestone and secure
   /// parts plus a build date.
   /// </summary>
   [Serializable]
   public class UWP3Version : IUWP3Version
   {
      #region hasmembers
      private string _assemblyInformationalVersion;
      #endregion hasmembers

      #region properties
      /// <summary>
      /// Gets x of "x.x.x.x.x.ay = Major version (MV), 1-digit
      /// </summary>
      public int Major { get; set; }  // fVersion

      /// <summary>
      /// Gets x of "x.x.x.x.x.ay = Minor version (MV), 1-digit
      /// </summary>
      public int Minor { get; set; } // tVersion

      /// <summary>
      /// Gets x of "x.x.x.x.x.ay = Update (MV), 2-digit
      /// </summary>
      public int Update { get; set; } // uVersion

      /// <summary>
      /// Gets x of "x.x.x.x.x.ay = Target (MV), 1-digit
      /// </summary>
      public TargetValues Target { get; set; } // iVersion

      /// <summary>
      /// Gets x of "x.x.x.x.x.ay = Semantic image (MV), 1-digit
      /// </summary>
      public string Image { get; set; } // mVersion

      /// <summary>
      /// Gets x of "x.x.x.x.x.ay = (art of) hotfix version .io tool
      /// This will be nonvalue (empty string) for the application
      /// </summary>
      /// <example>RC6, M3</example>
      public string MilestoneReleaseCandidate { get; set; } // mVersion

      /// <summary>
      /// Gets x of "x.x.x.x.x.ax = (part of) hotfix version .io tool
      /// This will be nonvalue (empty string) for the application
      /// </summary>
      public string Secure { get; set; }

      /// <summary>
      /// Gets the build date
      /// </summary>
      public BuildDate AppBuildDate { get; set; }

      public ToolVersionType ToolType { get; private set; } //iBaseVersion

      public UWP3Version()
      {
         this.ToolType = ToolVersionType.UWP3TOOL;
         // AppBuildDate must be non-null, because CopyFrom and UpdateFrom write into it in place.
         this.AppBuildDate = new BuildDate();
      }
      #endregion

      #region interface methods calling IUWP3Version
      public string ToString(bool includeProductType = false)
      {
         if (includeProductType == false)
         {
            return this.FullVersionString;
         }
         else
         {
            return this.WithToolTypeString;
         }
      }

      #endregion interface methods

      #region public methods

      /// <summary>
      /// Gets x.x.x.x (no image, no ReleaseCandidate)
      /// </summary>
      public string BaseVersionString
      {
         get
         {
            // Target is written through ToVersionStr, not its numeric value.
            return string.Format("{0}.{1}.{2}.{3}", this.Major, this.Minor, this.Update, this.Target.ToVersionStr());
         }
      }

      /// <summary>
      /// Gets x.x.x.x:x (with image, no ReleaseCandidate)
      /// </summary>
      public string NoMilestoneString
      {
         get
         {
            string versionString = string.Format("{0}.{1}.{2}.{3}", this.Major, this.Minor, this.Update, this.Target.ToVersionStr());
            // The image is appended only when it has non-whitespace content.
            if (string.IsNullOrEmpty(this.Image) == false && string.IsNullOrWhiteSpace(this.Image) == false)
            {
               versionString += "." + this.Image;
            }

            return versionString;
         }
      }

      /// <summary>
      /// Gets x.x.x.x.x.x.x (specific format with all parts of the version)
      /// </summary>
      public string FullVersionString
      {
         get
         {
            string fullVersionString = this.NoMilestoneString;
            if (string.IsNullOrEmpty(this.MilestoneReleaseCandidate) == false && string.IsNullOrWhiteSpace(this.MilestoneReleaseCandidate) == false)
            {
               fullVersionString += "." + this.MilestoneReleaseCandidate;
            }

            if (string.IsNullOrEmpty(this.Secure) == false && string.IsNullOrWhiteSpace(this.Secure) == false)
            {
               fullVersionString += "." + this.Secure;
            }

            return fullVersionString;
         }
      }

      /// <summary>
      /// Gets x.x.x.x.x.x.x - pUWP3Tool (so the full version string, but with appended "UWP3 tool"
      /// after a " - " (no "-" but " - " in contior to the "-" inside the version string
      /// </summary>
      public string WithToolTypeString
      {
         get
         {
            // Appends the enum name after " - ", which UpdateFrom(string) splits on.
            return this.FullVersionString + " - " + this.ToolType.ToString();
         }
      }

      public void UpdateFrom(string fullVersionString, ToolVersionType toolType, string buildDateString = null)
      {
         // we assume V3 UWP3 images only, so:
         if (string.IsNullOrEmpty(fullVersionString) == true)
         {
            return;
         }

         // Trailing newline characters are trimmed before parsing.
         var parsedVersion = ParseVersionFrom(fullVersionString.TrimEnd(Environment.NewLine.ToCharArray()));
         // If both parsers fail, the result is null and CopyFrom leaves the fields unchanged. The
         // build date and tool type below are still applied.
         this.CopyFrom(parsedVersion);

         if (buildDateString != null)
         {
            this.AppBuildDate.ParseFrom(buildDateString);
         }
         this.ToolType = toolType;
      }

      public virtual void UpdateFrom(string fullVersionWithToolType)
      {
         if (string.IsNullOrEmpty(fullVersionWithToolType) == true)
         {
            return;
         }

         string versionAlone = string.Empty;
         // This is the default when no " - " suffix is given.
         ToolVersionType toolType = ToolVersionType.UWP3TOOL; // <-- here is the actual default = UWP3Tool (not unknown)

         // continue below only if version (contains FVersion)
         string[] versionParts = fullVersionWithToolType.Split(new string[] { " - " }, System.StringSplitOptions.None);
         switch (versionParts.Length)
         {
            case 0:
               return;
            case 1:
               versionAlone = versionParts[0];
               break;
            default:
               versionAlone = versionParts[0];
               // If the tool name does not parse, Enum.TryParse sets toolType to the enum's zero
               // value, not to UWP3TOOL.
               Enum.TryParse(versionParts[1], true, out toolType);
               break;
         }

         this.UpdateFrom(versionAlone, toolType);
      }

      private static UWP3Version ParseVersionFrom(string fullVersionString)
      {
         // examples: 
         //                 V2: S>39.7.73.511.0
         // early beginning V3: 1.5.0.3D0.3FW - 2020.2845
         //                     1.5.0.3H8.3FW - 2021.3138
         //                     1.5.0.3H9R.3FW - 2022.0022
         //                 V4: 2.0.0.3 VEL.3FW
         //                 V5: 3.1.0.241.4FW - 045R.2604
         //                 V7: 7.1.0.350.6FW - 050R.2404

         var regExp = new Regex(GetVersionRegExp(), RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(150));
         var versionMatch = regExp.Match(fullVersionString);
         // The pattern is not anchored, so a match anywhere is enough and trailing text such as "
         // - 045R.2604" is ignored.
         if (versionMatch.Success == false)
         {
            Console.WriteLine("UWP3Version: " + fullVersionString + " -> parsing was not successful!");
            // Falls back to the 7.x layout, which can return null.
            return ParseVersion7x(fullVersionString);
         }

         // Here the re should not fail anymore
         // ReSharper disable PossibleNullReferenceException
         var strMajor = versionMatch.Groups["Major"].Value;
         var strMinor = versionMatch.Groups["Minor"].Value;
         var strUpdate = versionMatch.Groups["Update"].Value;
         var strTarget = versionMatch.Groups["Target"].Value;
         var strImage = versionMatch.Groups["Image"].Value;
         var strMilestoneReleaseCandidate = versionMatch.Groups["MilestoneReleaseCandidate"].Value;
         var strSecure = versionMatch.Groups["Secure"].Value;

         return new UWP3Version
         {
            Major = strMajor.ToAppMajor(),
            Minor = strMinor.ToAppMinor(),
            Update = strUpdate.ToAppUpdate(),
            Target = strTarget.ToAppTarget(),
            Image = strImage,
            MilestoneReleaseCandidate = strMilestoneReleaseCandidate,
            Secure = strSecure,

            _assemblyInformationalVersion = fullVersionString,
            ToolType = ToolVersionType.UWP3TOOL,
         };
         // ReSharper restore PossibleNullReferenceException
      }
      private static string GetVersionRegExp()
      {
         //                 V2: S>39.7.73.511.0
         // early beginning V3: 1.5.0.3D0.3FW - 2020.2845
         //                     1.5.0.3H8.3FW - 2021.3138
         //                     1.5.0.3H9R.3FW - 2022.0022
         //                 V5: 3.1.0.241.4FW - 045R.2604
         //                 V7: 7.1.0.350.6FW - 050R.2604
         string rxMajor = VersionExtensions.ToNamedGroupRegExp("Major", "", false);
         string rxMinor = VersionExtensions.ToNamedGroupRegExp("Minor", "", false);
         string rxUpdate = VersionExtensions.ToNamedGroupRegExp("Update", "", false);
         string rxTarget = VersionExtensions.ToNamedGroupRegExp("Target", "", false);
         string rxImage = VersionExtensions.ToNamedGroupRegExp("Image", "", false);
         string rxMilestoneReleaseCandidate = VersionExtensions.ToNamedGroupRegExp("MilestoneReleaseCandidate", "(?:M|RC)", false); // example: RC13 / M5
         string rxSecure = VersionExtensions.ToNamedGroupRegExp("Secure", "", false);  // example: 4FW, 6FW

         const string s = @"\.";
         const string q = "?:";

         // Pattern: Major.Minor.Update.Target.Image, then an optional ".RC/M" milestone, then an
         // optional ".Secure" part.
         return rxMajor + s + rxMinor + s + rxUpdate + s + rxTarget + s + rxImage + "(" + q + s + rxMilestoneReleaseCandidate + ")?(" + q + s + rxSecure + ")?";
      }

      private static UWP3Version ParseVersion7x(string fullVersionString)
      {
         // examples:
         // V>3: 1.2.13.399.T <-- Note, here we just have the character "T" no leading "."
         // V7:  7.1.0.399.T.6FW - 120R.2501
         var regExp = new Regex(GetVersionRegExp7x(), RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(150));
         var versionMatch = regExp.Match(fullVersionString);
         if (versionMatch.Success == false)
         {
            Console.WriteLine("Version 7.x: " + fullVersionString + " -> parsing was not successful!");
            return null;
         }

         Console.WriteLine("Version 7.x: " + fullVersionString + " -> parsing was successful!");

         // Here the re should not fail anymore
         // ReSharper disable PossibleNullReferenceException
         var strMajor = versionMatch.Groups["Major"].Value;
         var strMinor = versionMatch.Groups["Minor"].Value;
         var strTarget = versionMatch.Groups["Target"].Value;
         var strAppBuildDate = versionMatch.Groups["AppBuildDate"].Value;

         // For version 7x, the 10-case has no own prefix / FVersion:
         //                       iVersion.mVersion       iVersion - 10 (0x10)
         //                         Version                 FileVersion
         //                         5.xy.4.<build date      5.xy.14.<build date
         //                         4.1.3.343 verA          4.1.13.343 verA
         //                         5.1.1.360.&             5.1.11.360.&
         //                                                 7.1.15.370.#

         // Split a two-digit target into target and update
         var mVersion = "0";
         // A target above 10 is split into two digits, for example 13 gives Target 1 and Update 3.
         // A target of exactly 10 is kept as is.
         var intTarget = (int)strTarget.ToAppTarget();
         if (intTarget > 10)
         {
            mVersion = (intTarget % 10).ToString();
            intTarget = intTarget / 10;
            strTarget = intTarget.ToString();
         }

         return new UWP3Version
         {
            Major = strMajor.ToAppMajor(),
            Minor = strMinor.ToAppMinor(),
            Update = mVersion.ToAppUpdate(),
            Target = strTarget.ToAppTarget(),

            AppBuildDate = new BuildDate(strAppBuildDate), // is just a string here

            _assemblyInformationalVersion = fullVersionString,
            ToolType = ToolVersionType.UWP3TOOL,
         };
         // ReSharper restore PossibleNullReferenceException
      }

      private static string GetVersionRegExp7x()
      {
         //V>3:  1.2.13.399.t   <- S
         //V5.0: 5.0.14.360.& BC <- GP 5.0
         //.                     .
         //V5.3: 5.3.13.360.&   <- GP 5.3
         //V7:   7.1.1.350.6FW - 050R.2604
         string rxMajor = VersionExtensions.ToNamedGroupRegExp("Major", "", false);
         string rxMinor = VersionExtensions.ToNamedGroupRegExp("Minor", "", false);
         string rxTarget = VersionExtensions.ToNamedGroupRegExp("Target", "", false);
         string rxAppBuildDate = VersionExtensions.ToNamedGroupRegExp("AppBuildDate", "", false);

         const string dot = @"\.";

         // Only four fields are used: Major.Minor.Target.AppBuildDate.
         return rxMajor + dot + rxMinor + dot + rxTarget + dot + rxAppBuildDate;
      }

      /// <summary>
      /// A null source changes nothing.
      /// </summary>
      public void CopyFrom(UWP3Version version)
      {
         if (version == null)
         {
            return;
         }

         this.Major = version.Major;
         this.Minor = version.Minor;
         this.Update = version.Update;
         this.Target = version.Target;
         this.Image = version.Image;
         this.MilestoneReleaseCandidate = version.MilestoneReleaseCandidate;
         this.Secure = version.Secure;
         // The values are copied into this instance's own BuildDate, so no instance is shared.
         this.AppBuildDate.CopyFrom(version.AppBuildDate);
         this.ToolType = version.ToolType;
         this._assemblyInformationalVersion = version._assemblyInformationalVersion;
      }

      public UWP3Version GetCopy()
      {
         UWP3Version copy = new UWP3Version();
         copy.CopyFrom(this);

         return copy;
      }

      public bool IsCompatibleImageVersionForControllerFinderWindow(string fwRevision)
      {
         // This always returns false.
         return false;
      }

      #endregion public methods

      #region Operator Overloading

      public bool IsNullVersion => false;

      public static bool operator ==(UWP3Version left, UWP3Version right)
      {
         return left.EqualTo(right);
      }

      public static bool operator !=(UWP3Version left, UWP3Version right)
      {
         return !(left == right);
      }

      public override bool Equals(object obj)
      {
         return this.EqualTo(obj as UWP3Version);
      }

      public override int GetHashCode()
      {
         unchecked
         {
            var hash = 17 * 23;
            hash = (hash + this.Major.GetHashCode()) * 23;
            hash = (hash + this.Minor.GetHashCode()) * 23;
            hash = (hash + this.Update.GetHashCode()) * 23;
            hash = (hash + this.Target.GetHashCode()) * 23;
            // Because ?? binds looser than +, a null Image makes the whole sum null, and 7 is used
            // in its place. The same applies to the lines below.
            hash = (hash + this.Image?.GetHashCode() ?? 7) * 23;
            hash = (hash + this.MilestoneReleaseCandidate?.GetHashCode() ?? 11) * 23;
            hash = (hash + this.AppBuildDate?.GetHashCode() ?? 13) * 23;
            return hash + this.Secure?.GetHashCode() ?? 15;
         }
      }

      /// <summary>
      /// All orderings are built from BiggerThan and EqualTo.
      /// </summary>
      public static bool operator <(UWP3Version left, UWP3Version right)
      {
         return right.BiggerThan(left);
      }

      public static bool operator >(UWP3Version left, UWP3Version right)
      {
         return left.BiggerThan(right);
      }

      public static bool operator <=(UWP3Version left, UWP3Version right)
      {
         return right.BiggerThan(left) || left.EqualTo(right);
      }

      public static bool operator >=(UWP3Version left, UWP3Version right)
      {
         return left.BiggerThan(right) || left.EqualTo(right);
      }

      #endregion Operator Overloading
   }
}
