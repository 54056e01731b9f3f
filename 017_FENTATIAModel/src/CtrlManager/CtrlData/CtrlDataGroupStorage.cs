/*
 * Keeps the latest storage report from the controller: an overall result plus, for the SD card and
 * the USB drive, whether each is present and its total, used and available figures.
 * UpdateStorageSpace replaces all of them at once and stamps the receive time.
 */
using System;
using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Logger;
using FENTATIA.Remote.DisasterRecovery.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{

	public class CtrlDataGroupStorage : CtrlDataGroup
	{

		public bool Result { get; set; }
		public bool Sd { get; set; }
		public int SdTotal { get; set; }
		public int SdUsed { get; set; }
		public int SdAvailable { get; set; }
		public bool Usb { get; set; }
		public int UsbTotal { get; set; }
		public int UsbUsed { get; set; }
		public int UsbAvailable { get; set; }

		public void UpdateStorageSpace(MsgBodyDisasterRecoveryGetStorageSpace body)
		{
			if (body == null) { return; }
			DataReceived = true;
			LastTimeStampGet = DateTime.Now;
			Result = body.Result;
			Sd = body.Sd;
			SdTotal = body.SdTotal;
			SdUsed = body.SdUsed;
			SdAvailable = body.SdAvailable;
			Usb = body.Usb;
			UsbTotal = body.UsbTotal;
			UsbUsed = body.UsbUsed;
			UsbAvailable = body.UsbAvailable;

			Logger.AddDebug("GetStorageSpace ", "Ctrl");
		}
	}
}
