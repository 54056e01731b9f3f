/*
 * Compares UWP3Version values and parses version fields from text, all as extension methods.
 * EqualTo and BiggerThan first hand both versions to ExecuteNullCheck, which settles the
 * same-reference and null cases from a table of answers each caller supplies. Only after that do
 * they compare fields. BiggerThan walks Major, Minor, Update, Target and Image in that order and
 * stops at the first component the three-way int helper finds different. The string helpers turn
 * text into version fields, defaulting to 0, and build named regex groups for matching them.
 */
#region Using Directives

using System;

using FENTATIA.Extensions;

#endregion

namespace FENTATIA.ObjectModel.CommonReference
{
    internal static class VersionExtensions
    {
        #region Methods

        /// <summary>
        /// The answers ExecuteNullCheck returns for each reference case, so each comparison states
        /// its own null rules in one initializer.
        /// </summary>
        private class NullCheckData
        {
            public bool BothEqualsResult;

            public bool BothNullResult;

            public bool ThisIsNullResult;

            public bool OtherIsNullResult;
        }

        /// <summary>
        /// Returns a settled answer when the two references are the same or either one is null.
        /// Returns null when both are distinct non-null objects whose fields must still be
        /// compared.
        /// </summary>
        private static bool? ExecuteNullCheck(UWP3Version thisVersion, UWP3Version otherVersion, NullCheckData check)
        {
            // The cast to object forces reference comparison, so an overloaded == on the version
            // type cannot recurse back here.
            if ((object)thisVersion == otherVersion)
            {
                // The references are equal at this point, so a null on this side means both are
                // null.
                if (thisVersion == null)
                {
                    return check.BothNullResult;
                }

                return check.BothEqualsResult;
            }
            else if ((object)otherVersion == null)
            {
                return check.OtherIsNullResult;
            }
            else if ((object)thisVersion == null)
            {
                return check.ThisIsNullResult;
            }

            return null;
        }

        /// <summary>
        /// One three-way step of the ordering: true when larger, false when smaller, and null when
        /// equal so the caller moves on to the next component. For example, 3 against 2 gives true
        /// and 2 against 2 gives null.
        /// </summary>
        private static bool? BiggerThan(this int thisValue, int otherValue)
        {
            if (thisValue > otherValue)
            {
                return true;
            }
            else if (thisValue < otherValue)
            {
                return false;
            }

            return null;
        }

        public static bool EqualTo(this UWP3Version thisVersion, UWP3Version otherVersion)
        {
            // The same reference, or both null, counts as equal; exactly one null does not.
            bool? result = VersionExtensions.ExecuteNullCheck(thisVersion, otherVersion, new NullCheckData
            {
                BothEqualsResult = true,
                BothNullResult = true,
                ThisIsNullResult = false,
                OtherIsNullResult = false
            });

            if (result.HasValue)
            {
                return result.Value;
            }

            return thisVersion.Major == otherVersion.Major &&
                thisVersion.Minor == otherVersion.Minor &&
                thisVersion.Update == otherVersion.Update &&
                thisVersion.Target == otherVersion.Target &&
                thisVersion.Image == otherVersion.Image &&
                thisVersion.MilestoneReleaseCandidate == otherVersion.MilestoneReleaseCandidate;
        }

        public static bool BiggerThan(this UWP3Version thisVersion, UWP3Version otherVersion)
        {
            // The ordering is strict. Identical or both-null versions are not bigger, a null
            // version is never bigger, and any non-null version is bigger than null.
            bool? result = VersionExtensions.ExecuteNullCheck(thisVersion, otherVersion, new NullCheckData
            {
                BothEqualsResult = false,
                BothNullResult = false,
                ThisIsNullResult = false,
                OtherIsNullResult = true
            });

            if (result.HasValue)
            {
                return result.Value;
            }

            // Example: comparing 2.1.0 with 2.0.9, Major gives null, then Minor gives true, so
            // Update is never examined.
            result = thisVersion.Major.BiggerThan(otherVersion.Major);

            if (result.HasValue)
            {
                return result.Value;
            }

            result = thisVersion.Minor.BiggerThan(otherVersion.Minor);

            if (result.HasValue)
            {
                return result.Value;
            }

            result = thisVersion.Update.BiggerThan(otherVersion.Update);

            if (result.HasValue)
            {
                return result.Value;
            }

            // Target ranks by its numeric value: Internal (0) < SystemTest (1) < FieldTest (2) <
            // Release (3).
            result = ((int)thisVersion.Target).BiggerThan((int)otherVersion.Target);

            if (result.HasValue)
            {
                return result.Value;
            }

            // Image comes last and is ordered by the number StringExtensions.GetStringNumber
            // returns for each side.
            result = StringExtensions.GetStringNumber(thisVersion.Image).BiggerThan(StringExtensions.GetStringNumber(otherVersion.Image));

            // If every compared component is equal, the version is not bigger, so the result is
            // false.
            return result.HasValue && result.Value;
        }

        /// <summary>
        /// Builds a named capture group that matches the prefix followed by one or more word
        /// characters. For example, ("major", "v") gives (?&lt;major&gt;v\w+), and optional appends
        /// ? so the group may be absent.
        /// </summary>
        public static string ToNamedGroupRegExp(this string groupName, string prefix = "", bool optional = false)
        {
            string template = String.Empty;

            if (optional)
            {
                template = String.Format("(?<" + groupName + ">" + prefix + "\\w+)?");
            }
            else
            {
                template = String.Format("(?<" + groupName + ">" + prefix + "\\w+)");
            }

            return template;
        }

        /// <summary>
        /// Null or empty text yields 0 without parsing. Text that TryParse rejects, such as "abc"
        /// or "1.5", also yields 0, because TryParse sets the out value to 0 on failure.
        /// </summary>
        private static int ParseInt(this string valueStr)
        {
            int value = 0;

            if (String.IsNullOrEmpty(valueStr))
            {
                return value;
            }

            Int32.TryParse(valueStr, out value);

            return value;
        }

        /// <summary>
        /// Major, minor and update are all parsed the same way; for example, "12" gives 12 and ""
        /// gives 0.
        /// </summary>
        public static int ToAppMajor(this string valueStr)
        {
            return valueStr.ParseInt();
        }

        public static int ToAppMinor(this string valueStr)
        {
            return valueStr.ParseInt();
        }

        public static int ToAppUpdate(this string valueStr)
        {
            return valueStr.ParseInt();
        }

        /// <summary>
        /// The parsed number is cast straight to TargetValues. So "3" gives Release, unparsable
        /// text gives Internal (0), and a number outside 0 to 3 gives an unnamed value.
        /// </summary>
        public static TargetValues ToAppTarget(this string valueStr)
        {
            return (TargetValues)(valueStr.ParseInt());
        }

        /// <summary>
        /// Writes the target as its number, so Release gives "3", which ToAppTarget reads back as
        /// Release.
        /// </summary>
        public static string ToVersionStr(this TargetValues value)
        {
            return ((int)value).ToString();
        }

        #endregion //Methods
    }
}
