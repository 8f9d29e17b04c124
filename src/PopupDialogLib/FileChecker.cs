/*
 * Callback that checks a path and returns its status plus display text.
 */
using System.Collections.Generic;

namespace PopupDialogLib
{
    public delegate FileCheckStatus FileChecker(string path, out string displayText, List<string> loggedText);
}
