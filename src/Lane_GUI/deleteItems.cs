/*
 * Holds a file path and an integer index together; ToString reports both on one line of text.
 */
namespace Lane_GUI
{
   public class deleteItems
   {
      #region custom class for data that will be used of delete
      public string filespec;
      public int whichSensor;
      public deleteItems(string fi, int wi)
      {
         filespec = fi;
         whichSensor = wi;
      }
      public override string ToString()
      {
         return string.Format("index = {0} in file {1}", whichSensor, filespec);
      }
      #endregion
   }
}
