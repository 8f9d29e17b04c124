/*
 * Collects system-state errors for the current lane into a serializable, enumerable list, tagged
 * with the lane ID and startup time taken when the list is built, and hands the whole list to
 * Lane_GUI_SystemState.ShowErrors for display.
 */
using System;
using System.Collections.Generic;
namespace Lane_GUI
{
   [Serializable()]
   public class SystemStateErrorItemDetails
   {
      public SystemStateErrors Error;
      /// <summary>
      /// The constructor leaves this at default(DateTime), which is DateTime.MinValue, so callers
      /// must set the real time themselves.
      /// </summary>
      public DateTime TimeStamp = new DateTime();
      public LaneConfigurationLib.LaneConfiguration.PartTracker_t PartTrackerType;

      public SystemStateErrorItemDetails(SystemStateErrors error)
      {
         Error = error;
      }
   }

   [Serializable()]
   public class SystemStateErrorsDetails : IEnumerable<SystemStateErrorItemDetails>
   {
      public int LaneID = 0;
      public DateTime LaneStartupTime = new DateTime();
      public List<SystemStateErrorItemDetails> Items = new List<SystemStateErrorItemDetails>();

      /// <summary>
      /// Both enumerators come from Items, and together with Add this makes foreach and
      /// collection-initializer syntax work on the list.
      /// </summary>
      System.Collections.Generic.IEnumerator<SystemStateErrorItemDetails> IEnumerable<SystemStateErrorItemDetails>.GetEnumerator()
      {
         return Items.GetEnumerator();
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return Items.GetEnumerator();
      }

      public void Add(SystemStateErrorItemDetails item)
      {
         Items.Add(item);
      }

      public int Count
      {
         get { return Items.Count; }
      }

      /// <summary>
      /// Lane ID and startup time are copied once here, so a later change to the global settings
      /// does not alter a list that is already built.
      /// </summary>
      public SystemStateErrorsDetails()
      {
         LaneID = Misc.Intellispec.GlobalSettings.LaneID;
         LaneStartupTime = Misc.Intellispec.GlobalSettings.StartupTime;
      }

      public bool Show()
      {
         return Lane_GUI_SystemState.ShowErrors(this);
      }

   }

}
