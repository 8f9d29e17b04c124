// The declarations of FormSystemOverview.NetworkAPI (FormSystemOverview.6.cs) that no file of the first
// commit holds: a batched part program change, the acknowledge mode and a queued alarm message.
using System;

namespace System_Overview
{
  public partial class FormSystemOverview
  {
    private partial class NetworkAPI
    {
      /// <summary>A part program change for one lane (1 based), run with the batch.</summary>
      class PartProgramCommand
      {
        public int LaneNumber_1;
        public int PartID;
      }

      enum AcknowledgeMode { Verbose }

      /// <summary>An alarm message waiting to be sent to the client.</summary>
      class AlarmStorage
      {
        public DateTime Time;
        public string Message;
      }
    }
  }
}
