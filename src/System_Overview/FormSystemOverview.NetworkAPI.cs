// The declarations of FormSystemOverview.NetworkAPI (FormSystemOverview.TextsAlarmsAndClosing.cs) that no file of the first
// commit holds: a batched part program change, the acknowledge mode, a queued alarm message, and the
// members the class calls. The first commit holds no command protocol of the API and nothing creates it
// (FormSystemOverview.m_networkRAI stays null): its thread only keeps the alarms queued until it stops.
using System;
using System.Threading;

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

      public void SendAlarm(string message)
      {
        lock (lockAlarmQueue)
          m_alarmQueue.Add(new AlarmStorage { Time = DateTime.Now, Message = message });
      }

      void RemoteNetworkAPIPortListenerThread()
      {
        while (!terminateThread)
          Thread.Sleep(100);
      }

      void StopNetworkAPIThread()
      {
        terminateThread = true;
        if (serverSocket != null)
          serverSocket.Stop();
        if (RemoteNetworkAPIThreadHandle != null)
          RemoteNetworkAPIThreadHandle.Join();
      }

      /// <summary>The ID of the part program the lane (0 based) runs, -1 when it can't be read.</summary>
      int GetCurrentPartProgramIdNumber(int ndxLane)
      {
        FormSystemOverview.LaneAccessStatus status;
        var ppds = m_outer.GetPartPartProgramDescriptors(ndxLane, out status);
        int selection = m_outer.GetPartProgramSelection(ndxLane);
        return selection >= 0 && selection < ppds.Count ? (int)ppds[selection]._ID : -1;
      }

      public void Dispose()
      {
        if (m_isDiposed) return;
        m_isDiposed = true;
        StopNetworkAPIThread();
      }
    }
  }
}
