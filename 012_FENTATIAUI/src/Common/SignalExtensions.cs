using System;

namespace FENTATIA.UI.Common
{
	/// <summary>
	/// Costanti delle immagini
	/// </summary>
	public static class SignalExtensions
	{
		/// <summary>
		/// Path immagine stato segnale
		/// </summary>
		/// <param name="sig">Il segnale.</param>
		/// <returns>Path immagine.</returns>
		public static String GetWorkModeImagePath(this Model.Interfaces.ISignal sig)
		{
			// Delegates entirely to ImageLoaderHelper.GetImageFileInfo with the signal unchanged.
			return Helpers.ImageLoaderHelper.GetImageFileInfo(sig);
		}
	}
}
