using System.Linq;

namespace Logging {
  /// <summary>
  /// static class provides services to other classes related to manipulating LogMarkups flags
  /// </summary>
  public static class LogMarkupHelper {

    /// <summary>
    /// Converts a set of LogMarkup to a set of LogMarkups
    /// </summary>
    /// <param name="items">the set of LogMarkup to convert</param>
    /// <returns>the resulting enumerated value in type LogMarkups</returns>
    public static LogMarkups ToMarkups(params LogMarkup[] items) {
      LogMarkups markups = LogMarkups.None;
      for (int j = 0; j < items.Length; ++j) {
        // Each LogMarkup value is used as a bit number, so it must stay below the bit width of
        // LogMarkups. For example, markup 3 becomes 0x8.
        markups |= (LogMarkups)(1 << (int)items[j]);
      }
      return markups;
    }

    /// <summary>
    /// Clear one markup from a set of markups.
    /// </summary>
    /// <param name="markups">the markups from which to clear the value</param>
    /// <param name="markupToClear">the markup value to clear</param>
    /// <returns>the resulting markups</returns>
    public static LogMarkups ClearMarkup(LogMarkups markups, LogMarkup markupToClear) {
      // The cleared markup is removed with a mask, so any other bits stay as they are.
      LogMarkups clearingMarkup = ToMarkups(markupToClear);
      markups &= ~(clearingMarkup);
      return markups;
    }

    /// <summary>
    /// Set one or markups into a LogMarkups value.  Will not clear any existing markups.
    /// </summary>
    /// <param name="markups">the markups object</param>
    /// <param name="markupsToSet">the list of LogMarkup value to add to the LogMarkups object</param>
    /// <returns>The value of the resulting, combined LogMarkups object</returns>
    public static LogMarkups SetMarkups(LogMarkups markups, params LogMarkup[] markupsToSet) {
      LogMarkups settingMarkups = ToMarkups(markupsToSet);
      markups |= settingMarkups;
      return markups;
    }

    /// <summary>
    /// Check whether a given LogMarkups value has at least one of the markups given
    /// </summary>
    /// <param name="markups">LogMarkups value to test</param>
    /// <param name="markupsToCheck">set of LogMarkups values to test</param>
    public static bool HasAnyOfMarkups(LogMarkups markups, params LogMarkup[] markupsToCheck) {
      LogMarkups valueToCheck = ToMarkups(markupsToCheck);
      // With no markups given the mask is 0, so this returns false.
      return 0 != (markups & valueToCheck);
    }

    /// <summary>
    /// Check whether one LogMarkups (a LogMarkups value representing only one flag) is set in a given LogMarkups value.
    /// </summary>
    public static bool HasMarkup(LogMarkups markups, LogMarkup markupToCheck) {
      LogMarkups valueToCheck = ToMarkups(markupToCheck);
      // Checks that every bit of the single markup is set, not just any one of them.
      return valueToCheck == (markups & valueToCheck);
    }

    /// <summary>
    /// Check whether none of the given markups are set in a given LogMarkup value
    /// </summary>
    public static bool HasNoneOfMarkups(LogMarkups markups, params LogMarkup[] markupsToCheck) {
      LogMarkups valueToCheck = ToMarkups(markupsToCheck);
      // With no markups given the mask is 0, so this returns true.
      return 0 == (markups & valueToCheck);
    }
  }
}
