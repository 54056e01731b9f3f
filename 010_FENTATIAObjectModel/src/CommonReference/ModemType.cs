namespace FENTATIA.ObjectModel.CommonReference
{
   /// <summary>
   /// Modem type names kept as strings, with extension checks on them.
   /// </summary>
   public static class ModemType
   {
      public const string NO_MODEM = "NO_MODEM";
      public const string USB = "USB";
      public const string USB_ROUTER = "USB_ROUTER";
      public const string SH2UMMF124 = "SH2UMMF124";

      /// <summary>
      /// Returns true if the given modemTypeStr activates the modem.
      /// Returns false if the modemTypeStr does not activate the modem
      /// </summary>
      public static bool ActivatesModem(this string modemTypeStr)
      {
         // Check for activated
         if (modemTypeStr == USB || modemTypeStr == SH2UMMF124 || modemTypeStr == USB_ROUTER)
         {
            return true;
         }

         return false;
      }

      /// <summary>
      /// Returns true if the given modemTypeStr requires to setup a data connection
      /// </summary>
      public static bool RequiresDataConnectionSetup(this string modemTypeStr)
      {
         // Check for activated
         if (modemTypeStr == USB || modemTypeStr == SH2UMMF124)
         {
            return true;
         }

         return false;
      }

      /// <summary>
      /// Returns true if ModemType allows using SMS to send and receive faults
      /// </summary>
      public static bool AllowsUsingSms(this string modemTypeStr)
      {
         if (modemTypeStr == USB || modemTypeStr == SH2UMMF124)
         {
            return true;
         }

         return false;
      }
   }
}
