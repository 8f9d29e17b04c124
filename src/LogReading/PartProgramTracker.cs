/*
 * Tracks the active part program by name, keeping one descriptor per distinct name in discovery
 * order; all three UpdateState overloads reduce to a name lookup that appends unseen names and
 * makes the match current.
 */
using Logging;
using System.Collections.Generic;
namespace LogReading {
  /// <summary>
  /// Keeps the part programs that have been observed in a list and the
  /// currently active one. Initially an unnamed part program is active.
  /// </summary>
  public class PartProgramTracker{
    List<PartProgramDescriptor> m_partProgramsFound = new List<PartProgramDescriptor>();
    public List<PartProgramDescriptor> _PartProgramsFound{
      get{
        return m_partProgramsFound;
      }
    }

    PartProgramDescriptor m_currentPartProgram;
    public PartProgramDescriptor _CurrentPartProgram{
      get{
        return m_currentPartProgram;
      }
    }

    public PartProgramTracker() {
      m_currentPartProgram = new PartProgramDescriptor(null);
      m_partProgramsFound.Add(m_currentPartProgram);
    }

    public void Reset() {
      m_partProgramsFound.Clear();
      m_currentPartProgram = null;
    }

    public void UpdateState(string newState){
      // After Reset the current program is null, so the null check skips this shortcut and the
      // lookup runs.
      if(_CurrentPartProgram != null && newState == _CurrentPartProgram._PartProgramName){
        return;
      }
      // Names compare with string equality, so a null name matches the unnamed entry the
      // constructor adds, unless Reset has cleared it.
      int found = m_partProgramsFound.FindIndex(ud_ => ud_._PartProgramName == newState);
      if(found < 0){
        m_partProgramsFound.Add(new PartProgramDescriptor(newState));
        // The new entry was appended last, so its index is Count - 1.
        found = m_partProgramsFound.Count - 1;
      }
      m_currentPartProgram = m_partProgramsFound[found];
    }

    public void UpdateState(Logging.StateParam.PartProgramState newState){
      UpdateState(newState._PartProgramName);
    }

    public void UpdateState(PartProgramDescriptor newState){
      UpdateState(newState._PartProgramName);
    }

  }
}
