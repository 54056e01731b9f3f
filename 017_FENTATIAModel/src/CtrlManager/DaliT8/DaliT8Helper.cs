/*
 * Static glue between the DaliT8 command and notification classes and the rest of the program. For
 * outgoing commands, GetCmdString picks the command class named by CommandData.Command and returns
 * its JSON. For incoming notifications, ProcessDaliT8Notify parses the body into a DaliT8Message,
 * publishes it as a DaliT8MessageEvent and reports whether the controller is busy. The remaining
 * methods turn status codes, type codes, device-type lists and packed rdn values into display
 * text. No method keeps state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands;
using FENTATIA.Model.CtrlManager.DaliT8.CntrlNotifies;
using FENTATIA.Model.CtrlManager.DaliT8.Events;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset;
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Model.CtrlManager.DaliT8
{
	public static class DaliT8Helper
	{
		/// <summary>
		/// The tag is matched by exact, case-sensitive string comparison against DaliT8CmdTags.
		/// Only the CommandData fields that the command needs are passed; for example, SetFlash
		/// takes just Add. An unknown or null tag falls to default and yields an empty string.
		/// cmdProp itself must be non-null, because its Command is read first.
		/// </summary>
		public static string GetCmdString(int modSin, int subSin, CommandData cmdProp)
        {
            switch (cmdProp.Command)
            {
                case DaliT8CmdTags.Test:
                    return (new DaliT8CmdTest(modSin, subSin)).GetSerializedObject();
                case DaliT8CmdTags.DiscoveryFull:
                    return (new DaliT8CmdDiscoveryFull(modSin, subSin)).GetSerializedObject();
                case DaliT8CmdTags.DiscoveryNew:
                    return (new DaliT8CmdDiscoveryNew(modSin, subSin)).GetSerializedObject();
                case DaliT8CmdTags.DiscoverySa:
                    return (new DaliT8CmdDiscoverySa(modSin, subSin)).GetSerializedObject();
                case DaliT8CmdTags.ReadTab:
                    return (new DaliT8CmdReadTab(modSin, subSin)).GetSerializedObject();                    
                case DaliT8CmdTags.Stop:
                    // Stop is built without modSin and subSin, so its sm and ss come out as 0
                    // whatever the arguments are.
                    return (new DaliT8CmdStop()).GetSerializedObject();
                case DaliT8CmdTags.SetLevel:
                    return (new DaliT8CmdSetLevel(modSin, subSin, cmdProp.Add, cmdProp.Level, cmdProp.Tc)).GetSerializedObject();
                case DaliT8CmdTags.SetFlash:
                    return (new DaliT8CmdSetFlash(modSin, subSin, cmdProp.Add)).GetSerializedObject();
                case DaliT8CmdTags.ResetGateway:
                    return (new DaliT8CmdResetGateway(modSin, subSin)).GetSerializedObject();
                case DaliT8CmdTags.DeviceRead:
                    return (new DaliT8CmdDeviceRead(modSin, subSin, cmdProp.Index)).GetSerializedObject();
                case DaliT8CmdTags.DeviceReset:
                    return (new DaliT8CmdDeviceReset(modSin, subSin, cmdProp.Index)).GetSerializedObject();
                case DaliT8CmdTags.DeviceWrite:  
                    return (new DaliT8CmdDeviceWrite(modSin, subSin, cmdProp)).GetSerializedObject();                    
                case DaliT8CmdTags.DeviceSaSet:
                    return (new DaliT8CmdDeviceSaSet(modSin, subSin, cmdProp.Add, cmdProp.Index)).GetSerializedObject();                    
                case DaliT8CmdTags.DeviceSaDelete:
                    return (new DaliT8CmdDeviceSaDelete(modSin, subSin, cmdProp.Index)).GetSerializedObject();                    
                case DaliT8CmdTags.WriteGroups:
                    return (new DaliT8CmdWriteGroups(modSin, subSin)).GetSerializedObject();                    
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps a task status code to a description. 0 and any code outside 1 to 9 both give an
        /// empty string, so the two cases cannot be told apart.
        /// </summary>
        public static string GetTaskStatus(int status)
        {
            switch (status)
            {
                case 0:
                    return "";
                case 1:
                    return $"Full discovery in progress";
                case 2:
                    return $"Quick discovery in progress";
                case 3:
                    return $"Short address programming";
                case 4:
                    return $"Parameter writing";
                case 5:
                    return $"Parameter restoring";
                case 6:
                    return $"Parameters writing";
                case 7:
                    return $"Parameters restoring";
                case 8:
                    return $"Parameters reading";
                case 9:
                    return $"Gathering control gear data";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps a numeric code sent as a string, "0" to "10", to a label. Any other text, such as
        /// "11" or " 1" with a space, is returned unchanged, and a null message falls to default
        /// and stays null.
        /// </summary>
        public static string GetMessage(string message)
        {
            switch (message)
            {
                case "0":
                    return "Standard";
                case "1":
                    return "Emergency";
                case "2":
                    return "Discharge";
                case "3":
                    return "Halogen";
                case "4":
                    return "Dimmer";
                case "5":
                    return "1-10V";
                case "6":
                    return "LED";
                case "7":
                    return "Relay (not supported)";
                case "8":
                    return "Colour temperature";
                case "9":
                    return "Sequencer (not supported)";
                case "10":
                    return "Optical (not supported)";
                default:
                    return message;
            }
        }

        /// <summary>
        /// Joins the non-negative type codes with ", ". For example, [6, -1, 8] gives "6, 8". A
        /// null list, an empty list or an all-negative list gives an empty string.
        /// </summary>
        public static string GetTab3TypeString(IList<int> types)
        {
            string res = string.Empty;

            if (types == null)
            {
                return res;
            }
            foreach (int i in types)
            {
                if (i < 0) continue;
                res += string.IsNullOrEmpty(res) ? $"{i}" : $", {i}";
            }
            return res;
        }

        /// <summary>
        /// Builds one line per type code, joined with Environment.NewLine. colorType is read only
        /// when the list contains 8.
        /// </summary>
        public static string GetTab3TypeTooltipString(IList<int> types, int colorType)
        {
            string res = string.Empty;

            if (types == null)
            {
                return res;
            }
            foreach (int i in types)
            {
                string str = string.Empty;
                switch(i)
                {
                    // -1 leaves str empty and adds nothing. Other negative codes fall to default
                    // and appear as, for example, "-2 unknown", unlike GetTab3TypeString, which
                    // drops every negative.
                    case -1:
                        break;
                    case 0:
                        str = $"DT{i}=Fluorescent lamps";
                        break;
                    case 1:
                        str = $"DT{i}=Self-contained emergency";
                        break;
                    case 2:
                        str = $"DT{i}=HID lamps";
                        break;
                    case 3:
                        str = $"DT{i}=Low voltage halogen lamps";
                        break;
                    case 4:
                        str = $"DT{i}=Incandescent lamp dimmer";
                        break;
                    case 5:
                        str = $"DT{i}=Conversion to DC (0/1-10 V)";
                        break;
                    case 6:
                        str = $"DT{i}=LED modules";
                        break;
                    case 7:
                        str = $"DT{i}=Switching";
                        break;
                    case 8:

                        // colorType is read as bits: bit 0 gives XY, bit 1 gives TC, bits 2-4 give
                        // a three-bit primaries value and bits 5-7 give a three-bit RGBW value,
                        // each shown in brackets when non-zero. For example, 46 (binary 101110)
                        // gives XY=No and TC=Yes; (46>>2)&7 = 3 gives PRIMARIES=Yes (3); (46>>5)&7
                        // = 1 gives RGBW=Yes (1).
                        string tStr = "XY=";
                        tStr += (colorType & (1 << 0)) != 0 ? "Yes " : "No ";
                        tStr += "TC=";
                        tStr += (colorType & (1 << 1)) != 0 ? "Yes " : "No ";
                        tStr += "PRIMARIES=";
                        int pr = (colorType >> 2) & 7;
                        tStr += pr != 0 ? $"Yes ({pr})" : "No ";
                        tStr += "RGBW=";
                        int rgbw = (colorType >> 5) & 7;
                        tStr += rgbw != 0 ? $"Yes ({rgbw})" : "No ";                     
                        str = $"DT{i}=Colour control {tStr}";
                        break;
                    case 15:
                        str = $"DT{i}=Load referencing";
                        break;
                    case 16:
                        str = $"DT{i}=Thermal gear protection";
                        break;
                    case 17:
                        str = $"DT{i}=Dimming curve selection";
                        break;
                    case 19:
                        str = $"DT{i}=Centrally-supplied DC emergency operation";
                        break;
                    case 20:
                        str = $"DT{i}=Load Shedding";
                        break;
                    case 21:
                        str = $"DT{i}=Thermal lamp protection";
                        break;
                    case 23:
                        str = $"DT{i}=Integrated light source";
                        break;
                    case 49:
                        str = $"DT{i}=Integrated Bus Power Supply";
                        break;
                    case 50:
                        str = $"DT{i}=Luminaire Data (Memory Bank 1 Extension)";
                        break;
                    case 51:
                        str = $"DT{i}=Energy Data ";
                        break;
                    case 52:
                        str = $"DT{i}=Diagnostics & Maintenance Data";
                        break;
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 18:
                    case 22:
                    // The listed codes 9 to 14, 18 and 22 take the same path as any unlisted code.
                    default:
                        str = $"{i} unknown";
                        break;
                }
                if (!string.IsNullOrEmpty(str))
                {
                    // Skipping empty str keeps -1 from adding a blank line.
                    res += string.IsNullOrEmpty(res) ? str : Environment.NewLine + str;
                }
            }
            return res;
        }

        /// <summary>
        /// Splits the low 24 bits into three bytes and prints them most significant first, each
        /// padded to three digits. For example, 0x01020A gives "001.002.010". Bits above 24 are
        /// dropped, and each part is always 0 to 255, even for negative input.
        /// </summary>
        public static string GetRdnStr(int rdn)
        {
            int rdn1 = rdn & 0xff;
            int rdn2 = (rdn >> 8) & 0xff;
            int rdn3 = (rdn >> 16) & 0xff;
            string str1 = rdn1.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0');
            string str2 = rdn2.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0');
            string str3 = rdn3.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0');
            return $"{str3}.{str2}.{str1}";
        }

        /// <summary>
        /// A null msgBody returns false and publishes nothing. Otherwise each notification is
        /// published, busy or not, with cmdToDo passed through to the event unchanged.
        /// </summary>
        public static bool ProcessDaliT8Notify(MsgBodyDaliT8Notify msgBody, int cmdToDo)
        {
            if (msgBody == null)
            {
                return false;
            }
            DaliT8Message msg = new DaliT8Message();
            msg.UpdateFromSerializedObject(msgBody.Message);

            var evt = new DaliT8MessageEvent(msg, cmdToDo);
            EventSrv.Publish(evt);

            // The comparison is exact, so a Busy of null, "False" or "true" all yield false.
            return msg.Busy == "false"; // main/sub ctrl is not busy
        }

        /// <summary>
        /// The service is resolved through FactoryEventService on every access rather than stored
        /// in a field.
        /// </summary>
        private static IEventService EventSrv => FactoryEventService.GetEventService();
	}
}
