/*
 * Static helpers for serialization: they list configured Dupline networks that have a real owner,
 * read a module's network address, rewrite calendar recurrence day lists and build signal keys.
 * Each method reads only its arguments or the Installation singleton's network repository and
 * keeps no state between calls. The static constructor and Initialize are empty.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using FENTATIA.Extensions;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using IModule = FENTATIA.Model.Interfaces.IModule;

namespace FENTATIA.Model.Serializations
{
    internal static class SerializationSupport
    {
        static SerializationSupport()
        {
        }

        public static void Initialize()
        {
        }

        /// <summary>
        /// Maps each configured network's owner name to its localized text, skipping COM_1, COM_2,
        /// Other_Media, Undefined and any name starting with TCPIP. Dictionary.Add throws
        /// ArgumentException if two kept networks share an owner name.
        /// </summary>
        public static IDictionary<string, string> GetAllDuplineNetworksWithOwner()
        {
            var result = new Dictionary<string, string>();
            foreach (var net in FENTATIA.Model.Installation.Installation.GetInstance().NetRepos.ConfiguredNetworks)
            {
                var nt = net as Network;

                if (nt.SubMaster.OwnedNetwork != "COM_1"
                    && nt.SubMaster.OwnedNetwork != "COM_2"
                    && nt.SubMaster.OwnedNetwork != "Other_Media"
                    && !nt.SubMaster.OwnedNetwork.StartsWith("TCPIP")
                    && nt.SubMaster.OwnedNetwork != "Undefined")
                {
                    result.Add(nt.SubMaster.OwnedNetwork, nt.SubMaster.OwnedNetwork.LocalizeNetwork());
                }
            }
            return result;
        }

        /// <summary>
        /// Extension on IModule that returns the module's NetworkAddress, or 0 when the repository
        /// finds no network for it, so 0 also stands for no network.
        /// </summary>
        public static int GetNetworkForSerialization(this IModule module)
        {
            if (FENTATIA.Model.Installation.Installation.GetInstance().NetRepos.GetNetwork(module) != null)
            {
                return FENTATIA.Model.Installation.Installation.GetInstance().NetRepos.GetNetwork(module).NetworkAddress;
            }
            return 0;
        }

        /// <summary>
        /// Create a string Recurrence Week Days For Calendar
        /// </summary>
        public static string CreateStringRecurrenceWeekDaysForCalendar(string recurrenceWeekDays, bool shiftDayBefore = false, bool shifDayAfter = false )
        {
            // For example, "workdays" with shiftDayBefore expands to monday through friday, then
            // each day moves back one: "sunday,monday,tuesday,wednesday,thursday". Null or empty
            // input returns an empty string, "every_day" is never shifted, and setting both flags
            // shifts back then forward, which restores the list.
            string result = String.Empty;

            if (!string.IsNullOrEmpty(recurrenceWeekDays))
            {
                result = recurrenceWeekDays.Replace("weekenddays", "saturday, sunday"); 
            }
            result = result.Replace("everyday", "every_day");
            result = result.Replace("workdays", "monday,tuesday,wednesday,thursday,friday");
            // Spaces are stripped after the replacements, so "saturday, sunday" becomes
            // "saturday,sunday" and Split(',') yields exact day names.
            result = result.Replace(" ", "");

            if (shiftDayBefore && result != "every_day" && result.Length > 0)
            {
                string[] days = result.Split(',');
                result = String.Empty;
                foreach (string day in days)
                {
                    result += "," + GetPrevDay(day);
                }
                // Each day was appended with a leading comma, so Substring(1) drops the first one.
                result = result.Substring(1);
            }

            if (shifDayAfter && result != "every_day" && result.Length > 0)
            {
                string[] days = result.Split(',');
                result = String.Empty;
                foreach (string day in days)
                {
                    result += "," + GetNextDay(day);
                }
                result = result.Substring(1);
            }

            return result;
        }

        /// <summary>
        /// Finds the day's index by exact lowercase match; monday at index 0 wraps round to sunday,
        /// and any other day moves one back.
        /// </summary>
        private static string GetPrevDay(string day)
        {
            string[] days = { "monday", "tuesday", "wednesday", "thursday", "friday", "saturday", "sunday" };
            int indx = 0;
            foreach (string d in days)
            {
                if (d == day)
                    break;
                indx++;
            }
            if (indx == 0)
            {
                indx = 6;
            }
            else
            {
                indx--;
            }
            return days[indx];
        }

        private static string GetNextDay(string day)
        {
            string[] days = { "monday", "tuesday", "wednesday", "thursday", "friday", "saturday", "sunday" };
            int indx = 0;
            foreach (string d in days)
            {
                if (d == day)
                    break;
                indx++;
            }
            // Sunday at index 6 wraps round to monday, and any other matched day moves one
            // forward.
            if (indx == 6)
            {
                indx = 0;
            }
            else
            {
                indx++;
            }
            return days[indx];
        }

        /// <summary>
        /// Expects the signal's provider to be a PNSHDimmer and the signal to be a ModuleSignal;
        /// the ballast id comes from that dimmer's property for the signal.
        /// </summary>
        public static int GetBallastId(ISignal signal)
        {
            return (signal.Provider as PNSHDimmer).GetDimmerProperty(signal as ModuleSignal).BallastId;
        }

        /// <summary>
        /// Generate a signal key. Only previous 6.x builds.
        /// </summary>
        public static string GenerateSignalKey(ISignal signal)
        {
            // The key joins IdGroup and VarName with '|'; for example, group 4 and variable "lvl"
            // give "4|lvl". Signals without AnalogInfo get an empty key.
            if (signal.AnalogInfo != null)
            {
                return signal.AnalogInfo.IdGroup + "|" + signal.AnalogInfo.VarName;
            }

            return string.Empty;
        }
    }
}
