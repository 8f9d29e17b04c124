/*
 * Builds a diagnostic label for an object: its verbose type name followed by its ToString text,
 * written as "Type#ID(text)" when the object implements IHasInstanceID. A null object gives
 * "(null)".
 */
using System;

namespace Misc.Diagnostics
{
  public static class InstanceInfo
  {
    public static string get(Type t, object o)
    {
      string sToString = o != null ? o.ToString() : "(null)";
      string sTypeName = Misc.Reflection.Reflection.Name.get(t, Misc.Reflection.Reflection.Name.Mode.Verbose);

      IHasInstanceID objWithID = o as IHasInstanceID;

      if (objWithID != null)
      {
        return string.Format("{0}#{1}({2})", sTypeName, objWithID.InstanceID, o);
      }

      return string.Format("{0}({1})", sTypeName, sToString);
    }


    public static string get(object o)
    {
      if (o == null)
      {
        return "(null)";
      }

      return get(o.GetType(), o);
    }
  }
}
