/*
 * Holds the shared static helpers for the Dali2 device list. They map each instance record to its
 * row view model and each row to its detail panel. They build dotted text keys that tie instance
 * rows to their device row and classify four bus counters into a status code. They also convert
 * between numbers and byte lists and expose the link-state icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dali;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.Device;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstPir;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstPushButton;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2.SpecificAsset;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstAnalogInput;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstGeneric;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstLux;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items
{
    public static class RowHelper
    {
        public static BaseRow GetInstanceFromRecord(RecordInstBase rec, FENTATIA.Model.Core.Signals.ISignal sig, DeviceViewModel vm)
        {
            // A null record gives null; record types not matched below fall back to GenericVm.
            if (rec == null) { return null; }

            if (rec is RecordInstPushButton ipb) { return new PushButtonVm(ipb, sig, vm); }
            if (rec is RecordInstAnalogInput aic) { return new AnalogInputVm(aic, sig, vm); }
            if (rec is RecordInstPir ipir) { return new PirVm(ipir, sig, vm); }
            if (rec is RecordInstLux ilx) { return new LuxVm(ilx, sig, vm); }

            return new GenericVm(rec, sig, vm);
        }
        public static string GetKeyDevice(IGwDev dev)
        {
            if (dev == null) { return string.Empty; }
            if (dev.ParentMod is not INetDali2 gw) { return string.Empty; }

            if (dev.GetGlobalProperty() is not Dali2Device sp1) { return string.Empty; }

            return $"{gw.GetSinInt()}.{sp1.ProjectSa.Value}";
        }
        public static string GetKeyInstance(FENTATIA.Model.Core.Signals.ISignal sig)
        {
            if (sig == null) { return string.Empty; }

            if (sig.GetSignalAdvanceProperty() is not Dali2Instance sp1) { return string.Empty; }
            if (sig.ParentMod is not IGwDev dev) { return string.Empty; }

            if (dev.ParentMod is not INetDali2 gw) { return string.Empty; }
            if (dev.GetGlobalProperty() is not Dali2Device sp0) { return string.Empty; }

            return $"{gw.GetSinInt()}.{sp0.ProjectSa.Value}.{sp1.ProjectIndex.Value}";
        }
        public static string GetKeyDeviceTemp(RecordDevice rec)
        {
            if (rec == null) { return string.Empty; }

            return $"{rec.GwSin}.{rec.DaliSa}";
        }

        public static string GetKeyInstanceTemp(RecordInstBase rec)
        {
            if (rec == null) { return string.Empty; }

            return $"{rec.GwSin}.{rec.DaliSa}.{rec.Index}";
        }
        public static string GetKeyInstanceDeviceTemp(RecordInstBase rec)
        {
            return $"{rec.GwSin}.{rec.DaliSa}";
        }

        public static void GenerateKeyInstance(BaseInstRow row)
        {
            if (row == null) { return; }
            if (row.Sig == null) { return; }
            if (row.Sig.ParentMod is not IGwDev dev) { return; }

            row.RowKeyPar = GetKeyDevice(dev);
            row.RowKey = GetKeyInstance(row.Sig);
        }

        public static void GenerateKeyDevice(DeviceRow row)
        {
            // A device row gets the same value for RowKey and RowKeyPar.
            if (row.Mod is not IGwDev dev) { return; }

            row.RowKey = row.RowKeyPar = GetKeyDevice(dev);
        }

        public static IPanelUc GetPanel(BaseRow row)
        {
            if (row == null) { return null; }

            // A device panel needs a record with a DaliSa of 0 or more; otherwise no panel is
            // shown.
            if (row is DeviceRow devRow) 
            {
                if (row.RecDev == null) { return null; }
                if (row.RecDev.DaliSa < 0) { return null; }

                return new Device.DeviceUc(devRow); 
            }

            // PushButtonVm derives from BaseInstRow, so the specific checks must come before the
            // BaseInstRow fallback, or it would get GenericUc.
            if(row is PushButtonVm vmPushButton) { return new PushButtonUc(vmPushButton); }
            if (row is AnalogInputVm vmAnalog) { return new AnalogInputUc(vmAnalog); }
            if (row is PirVm vmPir) { return new PirUc(vmPir); }
            if (row is LuxVm vmLux) { return new LuxUc(vmLux); }
            if (row is BaseInstRow gen) { return new GenericUc(gen); }

            return null;
        }
        public static int GetBusStatus(IList<int> cnts)
        {
            if (cnts == null) { return 0; }
            if (cnts.Count < 4) { return 0; }
            if (cnts[0]==0) { return 0; }

            if (cnts[1] == 0 &&  cnts[2] == 0 && cnts[3] == 0) { return 0; }

            if (cnts[2] > 0) { return 1; }

            if (cnts[1] > 0) { return 2; }


            return 0;
        }

        public static IList<int> GetByteListFromString(string str, int bytesNumber)
        {
            IList<int> res = new List<int>();

            if (ulong.TryParse(str, out ulong val))
            {
                byte[] bytesDe = BitConverter.GetBytes(val);

                IList<int> bytesDeVec = new List<int>();
                for (int i = 0; i < Math.Min(bytesNumber, bytesDe.Count()); i++) { bytesDeVec.Add(bytesDe[i]); }


                for (int i = bytesDeVec.Count() - 1; i >= 0; i--)
                {
                    res.Add(bytesDeVec[i]);
                }
            }


            return res;
        }
        public static string GetStringFromByteList(IList<int> list)
        {
            if (list == null) { return string.Empty; }

            ulong val = 0;
            foreach (int b in list)
            {
                val <<= 8;
                val += (byte)b;
            }


            return val.ToString();
        }

        public static string GetStringByteList(IList<int> list)
        {
            if (list == null) { return string.Empty; }

            string res = string.Empty;
            foreach (int b in list)
            {
                if (!string.IsNullOrEmpty(res)) { res += "."; }

                res += b.ToString();
            }


            return res;
        }

        public static string GetStringStdList(IList<int> list)
        {
            if (list == null) { return string.Empty; }
            if (list.Count != 3) { return string.Empty; }


            string res = string.Empty;

            if (list[0] == 255) { res += " --- /"; }
            else
            {
                int grp0 = (list[0] >> 2) & 0x3F;
                int grp1 = (list[0] & 0x03);
                res += $"{grp0}.{grp1} /";
            }

            if (list[1] == 255) { res += " --- / "; }
            else
            {
                int grp2 = (list[1] >> 2) & 0x3F;
                int grp3 = (list[1] & 0x03);
                res += $"{grp2}.{grp3} / ";
            }

            if (list[2] == 255) { res += " --- / "; }
            else
            {
                int grp4 = (list[2] >> 2) & 0x3F;
                int grp5 = (list[2] & 0x03);
                res += $"{grp4}.{grp5} / ";
            }


            return res;
        }

        /// <summary>
        /// Each getter calls LoadImage again on every access rather than holding the image.
        /// </summary>
        public static System.Windows.Media.ImageSource MatchingImage { get { return ObjManager.LoadImage("ModuleManager/Dali/StateLinked.svg"); } }
        public static System.Windows.Media.ImageSource MatchingErrorImage { get { return ObjManager.LoadImage("ModuleManager/Dali/StateLinkErrorSaMismatch.svg"); } }
        public static System.Windows.Media.ImageSource MatchingReadyImage { get { return ObjManager.LoadImage("ModuleManager/Dali/StateReadyForLink.svg"); } }
        public static System.Windows.Media.ImageSource MatchingWasImage { get { return ObjManager.LoadImage("ModuleManager/Dali/StateLinkNotValidAnymore.svg"); } }
        public static System.Windows.Media.ImageSource MatchingSaErrorImage { get { return ObjManager.LoadImage("ModuleManager/Dali/StateLinkErrorDuplicatedSa.svg"); } }

        private static IObjectTypeManager ObjManager { get { return ObjectTypeManager.Instance; } }
        private static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace { get { return FENTATIA.Model.WorkSpace.WorkSpace.Instance; } }

    }
}
