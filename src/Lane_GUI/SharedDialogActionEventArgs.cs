/*
 * Event data naming a shared dialog, the action taken on it and any extra arguments, all set once
 * in the constructor and only read afterward.
 */
using System;
using Lane_GUI.Properties;

namespace Lane_GUI
{
   public class SharedDialogActionEventArgs : EventArgs
   {
      readonly SharedDialog m_whichDialog;
      readonly SharedDialogAction m_whichAction;
      readonly object[] m_whichOptionalArgs;

      public SharedDialog _WhichDialog { get { return m_whichDialog; } }
      public SharedDialogAction _WhichAction { get { return m_whichAction; } }
      public object _WhichOptionalArgs { get { return m_whichOptionalArgs; } }

      public SharedDialogActionEventArgs(SharedDialog whichDialog, SharedDialogAction whichAction, params object[] optionalArgs)
      {
         m_whichDialog = whichDialog;
         m_whichAction = whichAction;
         // The arguments are copied into a new array, so later changes to a caller's own array do
         // not reach this event.
         m_whichOptionalArgs = new object[optionalArgs.Length];
         for (int ndx = 0; ndx < m_whichOptionalArgs.Length; ndx++)
            m_whichOptionalArgs[ndx] = optionalArgs[ndx];
      }
      
   }
}
