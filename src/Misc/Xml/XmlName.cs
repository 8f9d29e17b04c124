using System;
using Misc.Diagnostics;

namespace Misc.Xml
{
  /// <summary>
  /// Wrapper for immutable string valid as an XML name, as described in XML Standard.
  /// </summary>
  public class XmlName
  {
    /// <summary>
    /// XML Name.
    /// </summary>
    readonly string m_xmlName;

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="src">Source instance.</param>
    public XmlName(XmlName src)
    {
      m_xmlName = src.m_xmlName;
    }

    /// <summary>
    /// Construct from a valid xml name; errors if invalid.
    /// </summary>
    /// <param name="name">Valid XML name.</param>
    /// <exception cref="ArgumentException">Throws exception if name is null, empty, or does not match XML production rules.</exception>
    public XmlName(string name)
    {
      // A null or empty name is rejected by this check before the character rules are tested.
      ArgumentCheck.FailOnNullOrEmptyR(0, name);

      if (!IsValidXmlName(name))
      {
        throw new ArgumentException(string.Format("Argument '{0}' is not a valid xml name.", name));
      }

      m_xmlName = name;
    }

    /// <summary>
    /// Returns the xml name as a string.
    /// </summary>
    /// <returns>XML name.</returns>
    public override string ToString()
    {
      return m_xmlName;
    }

    /// <summary>
    /// Implicit conversion to string from XmlName.
    /// </summary>
    /// <param name="name">XML Name instance.</param>
    /// <returns>XML name string.</returns>
    public static implicit operator string(XmlName name)
    {
      if (null == name)
      {
        return null;
      }

      return name.ToString();
    }

    /// <summary>
    /// Explicit conversion to XmlName from string.
    /// </summary>
    /// <param name="name">String.</param>
    /// <returns>XmlName instance.</returns>
    public static explicit operator XmlName(string name)
    {
      if (name == null)
      {
        return null;
      }
      return new XmlName(name);
    }

    /// <summary>
    /// Tests for equality with an object.
    /// </summary>
    /// <param name="obj">Any object.</param>
    /// <returns>True if equal.</returns>
    public override bool Equals(object obj)
    {
      XmlName name;
      if (null == (name = obj as XmlName))
      {
        return false;
      }
      return (this == name);
    }

    public static bool operator ==(XmlName lhs, XmlName rhs)
    {
      if (Object.ReferenceEquals(lhs, rhs))
      {
        return true;
      }

      if ((object)lhs == null || (object)rhs == null)
      {
        return false;
      }

      // Names compare ordinally and are case-sensitive, which matches GetHashCode on the same
      // string.
      return lhs.m_xmlName == rhs.m_xmlName;
    }

    public static bool operator !=(XmlName lhs, XmlName rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Gets hash code for this object.
    /// </summary>
    /// <returns>Hash code.</returns>
    public override int GetHashCode()
    {
      return m_xmlName.GetHashCode();
    }

    /// <summary>
    /// Tests for whether the specified char matches the defintion of NameChar in XML.
    /// </summary>
    /// <param name="c">Character to test.</param>
    /// <returns>True if this is a valid NameChar.</returns>
    private static bool IsNameChar(char c)
    {
      // Char.IsLetterOrDigit follows Unicode categories, so it accepts some characters the XML
      // NameChar production excludes and rejects combining marks that it allows.
      if (Char.IsLetterOrDigit(c))
        return true;
      if (c == '.') 
        return true;
      if (c == '-')
        return true;
      if (c == '_')
        return true;
      if (c == ':')
        return true;

      return false;
    }

    /// <summary>
    /// Checks whether the specified string matches the defintion of Name in XML.
    /// </summary>
    /// <param name="name">Name string.</param>
    /// <returns>true if 'name' matches the production declaration for Name in the XML Recommedation.</returns>
    public static bool IsValidXmlName(string name)
    {
      if (name == null)
      {
        return false;
      }

      if (name == "")
      {
        return false;
      }

      char c = name[0];
      // A digit, '.' or '-' may appear after the first character but not as the first character.
      if (!Char.IsLetter(c) && c != '_' && c != ':')
      {
        return false;
      }

      for (int i = 1; i < name.Length; ++i)
      {
        if (!IsNameChar(name[i]))
        {
          return false;
        }
      }

      return true;
    }

  }
}
