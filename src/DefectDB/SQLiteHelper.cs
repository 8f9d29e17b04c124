/*
 * Runs a non-query SQLite command, reports any failure through the default exception handler with
 * the command text attached, and rethrows only exceptions that handler deems fatal.
 */
using System;
using System.Data.SQLite;
using Misc.Exceptions;

namespace DefectDB
{
  public static class SQLiteHelper
  {
    public static bool TryExecute(SQLiteCommand statement)
    {
      try
      {
        statement.ExecuteNonQuery();
        return true;
      }
      catch (Exception ex)
      {
        Exception ex2 = new Exception("SQLite command failed: '" + statement.CommandText + "'", ex);
        DefaultExceptionHandler.Handle(ex2);
        if (DefaultExceptionHandler.IsFatalException(ex))
          throw ex;
        // Non-fatal failures return false instead of throwing.
        return false;
      }
    }
  }

}
