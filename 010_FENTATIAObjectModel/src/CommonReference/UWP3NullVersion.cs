namespace FENTATIA.ObjectModel.CommonReference
{
   /// <summary>
   /// A dummy class representing UWP 3 NullVersion
   /// </summary>
   public class UWP3NullVersion : IUWP3Version
   {
      /// <summary>
      /// Marks this as the null version. UWP3Version returns false here.
      /// </summary>
      public bool IsNullVersion => true;
   }
}
