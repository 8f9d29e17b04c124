/*
 * Builds messages from a format string or a string ID plus typed arguments, and renders them as
 * English or translated text for a display or report target. The static builders (S, F, L, Symbol,
 * MakeMsg) create the concrete message types. Each message keeps its argument array, and rendering
 * goes through MakeHumanReadableString_. For localizable messages, that method expands every
 * argument with ExpandArgs, looks up the format through the shared ResStr instance, applies any
 * format replacements, and calls String.Format with a culture. makeTokenString writes a compact
 * XML form, and fromXmlString reads it back into an ID and an argument list. MsgList and ListEntry
 * gather messages with indent levels and join them into indented lines.
 */
using System;
using System.Text;
using System.Collections.Generic;
using WelsaRia.SingleLineXml;

using Loc = Selmerix.Localization.ResStr;

namespace Selmerix.Localization
{
  /// <summary>
  /// Bridges the separate mode and target pair into the single LanguageTarget2 value used by the
  /// other overloads.
  /// </summary>
  public static class TargetConverter
  {
    /// <summary>
    /// English mode always yields LanguageTarget2.English. Any other mode casts the LanguageTarget
    /// by its numeric value, so the two enums must keep matching underlying values for the
    /// non-English cases.
    /// </summary>
    public static LanguageTarget2 Convert(Msg.Mode mode, LanguageTarget target)
    {
      return mode == Msg.Mode.English ? LanguageTarget2.English : (LanguageTarget2)target;
    }
  }

  /// <summary>
  /// NOTE: The hard coded type names are because of serialization issues. We need the type uninitialized.
  /// </summary>
  public abstract class Msg : IMsg
  {
    // A line break between messages joined with + (033's descriptions).
    public static readonly SpacingMsg NewLine = SpacingMsg.NewLine;
    /// <summary>
    /// Chains two messages so they render in sequence: msg first, then next.
    /// </summary>
    public static RecursiveMsgList operator +(Msg msg, IMsg next) { return new RecursiveMsgList(msg, next); }
    /// <summary>Only a localizable message formats its arguments by replacements; the others keep theirs.</summary>
    public virtual void SetFormatReplacements(params FormatReplacement[] formatReplacements) { }

    /// <summary>
    /// Leading character marking a format as must-translate. extractFmt adds it if absent and then
    /// strips it.
    /// </summary>
    public const char MUST_TRANSLATE_TOKEN = '`';
    /// <summary>
    /// Leading character marking a format as must-not-translate. This is why literal texts
    /// throughout are written as "@…".
    /// </summary>
    public const char MUST_NOT_TRANSLATE_TOKEN = '@';

    static bool m_isDevelopmentBuild = false;
    public static bool IsDevelopmentBuild
    {
      get { return false; }
      set { m_isDevelopmentBuild = value; }
    }

    /// <summary>
    /// Shared fallback that tryL returns when even building its diagnostic message fails.
    /// </summary>
    protected static readonly MsgL unrecoverableProcessingError = new MsgL("@Unrecoverable error processing message");


    /// <summary>
    /// Returns a new array the same length as oArgs, so each placeholder index still points at its
    /// own argument. Plain objects pass through unchanged. The formatting check comes before any
    /// type check, so a formatting-capable argument is never looked up or rendered as a message.
    /// Timestamps and numbers stay as raw objects, so String.Format applies the culture and any
    /// format specifier written in the placeholder.
    /// </summary>
    protected static object[] ExpandArgs(object[] oArgs, Mode mode, LanguageTarget target, FormatReplacements formatReplacements)
    {
      object[] newArgs = new object[oArgs.Length];

      for (int i = 0; i < oArgs.Length; i++)
      {
        ArgBase arg = oArgs[i] as ArgBase;
        if (arg == null) { newArgs[i] = oArgs[i]; continue; }

        var formatter = arg as ArgBase.ISupportFormatting;
        if (formatter != null && formatter.HasFormatting)
        {
          newArgs[i] = formatter.GetFormattedValue(mode, target);
          // Marks index i as already formatted, so the replacement pass leaves that argument
          // alone.
          if (formatReplacements != null)
            formatReplacements.SetIgnore(i, true);

          continue;
        }

        if (arg is Arg.StrArg)
        {

          StrID str = (arg as Arg.StrArg).get();
          // English mode reads the English resource. Any other mode, including UnitTest, reads the
          // translated one, choosing the report variant only when target is Report.
          string translatedString = (mode == Msg.Mode.English) ?
            Loc.TheInstance.getEnglishString(str) :
            Loc.TheInstance.getTranslatedString(str, target == LanguageTarget.Report);

          newArgs[i] = translatedString;
          continue;
        }

        if (arg is Arg.MsgArg)
        {
          // Nested messages render recursively with the same mode and target, so a translated
          // outer message gets translated inner text.
          Msg m = (Msg)arg.getValue();
          newArgs[i] = m.MakeHumanReadableString(mode, target);
          continue;
        }

        if (arg is Arg.SymbolArg)
        {
          Msg m = (Msg)arg.getValue();
          newArgs[i] = m.MakeHumanReadableString(mode, target);
          continue;
        }

        if (arg is Arg.MsgArg.Arr)
        {
          var items = arg as Arg.MsgArg.Arr;

          // The array's items are copied into a list of LocalizableMsg and rendered as one quoted
          // list string.
          MsgF[] list = (MsgF[])items.getValue();
          List<LocalizableMsg> localizables = new List<LocalizableMsg>(list);
          newArgs[i] = TextHelper.CreateQuotedList(localizables, mode, target);

          continue;
        }

        if (arg is Arg.TimeStamp)
        {
          // getValue must return a boxed DateTime here, or the cast throws and the message renders
          // as a formatting error.
          DateTime dt = (DateTime)arg.getValue();

          newArgs[i] = dt;
          continue;
        }

        if (arg is Arg.FloatNum)
        {
          newArgs[i] = arg.getValue();
          continue;
        }

        if (arg is Arg.IntNum)
        {
          newArgs[i] = arg.getValue();
          continue;
        }

        // if flow gets to here,  this is some argument we have not handled.  It's probably a string.  Default to a default toString.
        StringBuilder sb = new StringBuilder();
        // Any remaining argument kind renders through its own toDefaultString into a fresh
        // builder.
        arg.toDefaultString(sb);
        newArgs[i] = sb.ToString();
      }
      return newArgs;

    }


    /// <summary>
    /// Uses no indentation, so every entry starts at column zero regardless of its IndentLevel.
    /// </summary>
    public static string makeHumanReadableString(IEnumerable<ListEntry> entries, Mode mode)
    {
      return makeHumanReadableString(entries, mode, 0);
    }

    /// <summary>
    /// Each entry becomes one line prefixed by indentSize × IndentLevel spaces. For example,
    /// indentSize 2 and level 3 give 6 spaces. AppendLine terminates every line, including the
    /// last. An empty sequence yields an empty string.
    /// </summary>
    public static string makeHumanReadableString(IEnumerable<ListEntry> entries, Mode mode, int indentSize)
    {
      StringBuilder sb = new StringBuilder();
      foreach (ListEntry line in entries)
      {
        sb.Append(' ', indentSize * line.IndentLevel);
        sb.AppendLine(line.getMsg().makeHumanReadableString(mode));
      }
      return sb.ToString();
    }

    /// <summary>
    /// Argument array shared by ArgCount, FormatArgs and the renderers. LocalizableMsg replaces it
    /// with a copy or an empty array after validation.
    /// </summary>
    private ArgBase[] args;

    public int ArgCount
    {
      // Treats a null array as zero arguments, so makeTokenString skips the Args element.
      get { return (args == null) ? 0 : args.Length; }
    }
    public ArgBase[] FormatArgs
    {
      get { return args; }
      protected set { args = value; }
    }

    /// <summary>
    /// Constructor intended only to be called by child class constructors
    /// </summary>
    protected Msg(params ArgBase[] args)
    {
      this.args = args;
    }

    /// <summary>
    /// Set by every *_Caps builder through an object initializer after construction. LocalizableMsg
    /// upper-cases the final formatted text when it is true.
    /// </summary>
    protected bool _UseCaps { get; set; }

    public abstract Msg createCopy();


    /// <summary>
    /// Optional creation settings for MakeMsg. A null instance means default, non-capitalized
    /// output.
    /// </summary>
    public class CreationF
    {
      public bool UseCaps;

      /// <summary>
      /// Accepts null, so callers can pass no settings object at all.
      /// </summary>
      internal static bool Caps(CreationF instance)
      {
        return (instance != null && instance.UseCaps);
      }

    }

    /// <summary>
    /// Each MakeMsg overload only chooses between the F_Caps and F builders for its format type.
    /// For example, new CreationF { UseCaps = true } gives an upper-cased MsgF.
    /// </summary>
    public static MsgF MakeMsg(CreationF extendedCreation, StrID_F str, params ArgBase[] args)
    {
      if (CreationF.Caps(extendedCreation))
      {
        return F_Caps(str, args);
      }
      else
      {
        return F(str, args);
      }
    }

    public static MsgF MakeMsg(CreationF extendedCreation, string sFmt, params ArgBase[] args)
    {
      if (CreationF.Caps(extendedCreation))
      {
        return F_Caps(sFmt, args);
      }
      else
      {
        return F(sFmt, args);
      }
    }

    public static MsgF MakeMsg(CreationF extendedCreation, Literal sFmt, params ArgBase[] args)
    {
      if (CreationF.Caps(extendedCreation))
      {
        return F_Caps(sFmt, args);
      }
      else
      {
        return F(sFmt, args);
      }
    }

    public static MsgF MakeMsg(CreationF extendedCreation, Name sFmt, params ArgBase[] args)
    {
      if (CreationF.Caps(extendedCreation))
      {
        return F_Caps(sFmt, args);
      }
      else
      {
        return F(sFmt, args);
      }
    }

    #region Message Builders

    /// <summary>
    /// S builders produce MsgS, and F builders produce MsgF. The Name and Literal overloads route
    /// through LocalizableMsg's matching constructors.
    /// </summary>
    public static MsgS S(string format, params ArgBase[] args)
    {
      return new MsgS(format, args);
    }

    public static MsgS S_Caps(string format, params ArgBase[] args)
    {
      return new MsgS(format, args) { _UseCaps = true };
    }

    public static MsgS S(StrID str, params ArgBase[] args)
    {
      return new MsgS(str, args);
    }

    /// <summary>Messages rendered one after the other.</summary>
    public static RecursiveMsgList S(IMsg msg, params IMsg[] more)
    {
      // Starts the list with msg and appends the remaining messages in the order given.
      return new RecursiveMsgList(msg).Add(more);
    }

    public static RecursiveMsgList List(params IMsg[] msgs)
    {
      return new RecursiveMsgList(msgs);
    }

    /// <summary>A whole number as a message argument.</summary>
    public static ArgBase Int(long k)
    {
      // Relies on an implicit conversion from long to ArgBase.
      return k;
    }

    public static MsgS S_Caps(StrID str, params ArgBase[] args)
    {
      return new MsgS(str, args) { _UseCaps = true };
    }

    public static MsgF F(string format, params ArgBase[] args)
    {
      return new MsgF(format, args);
    }

    public static MsgF F_Caps(string format, params ArgBase[] args)
    {
      return new MsgF(format, args) { _UseCaps = true };
    }

    public static MsgF F(StrID str, params ArgBase[] args)
    {
      return new MsgF(str, args);
    }

    public static MsgF F_Caps(StrID str, params ArgBase[] args)
    {
      return new MsgF(str, args) { _UseCaps = true };
    }

    public static MsgF F_Empty()
    {
      return MsgF.Empty();
    }

    public static MsgF F(Name format, params ArgBase[] args)
    {
      return new MsgF(format, args);
    }

    public static MsgF F(Literal format, params ArgBase[] args)
    {
      return new MsgF(format, args);
    }



    public static MsgS S(Name format, params ArgBase[] args)
    {
      return new MsgS(format, args);
    }

    public static MsgS S(Literal format, params ArgBase[] args)
    {
      return new MsgS(format, args);
    }


    public static MsgF F_Caps(Name format, params ArgBase[] args)
    {
      return new MsgF(format, args) { _UseCaps = true };
    }

    public static MsgF F_Caps(Literal format, params ArgBase[] args)
    {
      return new MsgF(format, args) { _UseCaps = true };
    }



    public static MsgS S_Caps(Name format, params ArgBase[] args)
    {
      return new MsgS(format, args) { _UseCaps = true };
    }

    public static MsgS S_Caps(Literal format, params ArgBase[] args)
    {
      return new MsgS(format, args) { _UseCaps = true };
    }







    public static MsgSymbol Symbol(StrID_Symbol symbolHolder)
    {
      // Converts the symbol holder to a plain StrID before building the symbol message.
      return new MsgSymbol((StrID)symbolHolder);
    }



    public static MsgSymbol Symbol(string symbolHolder)
    {
      return new MsgSymbol(symbolHolder);
    }

    public static MsgL L(string format, params ArgBase[] args)
    {
      return new MsgL(format, args);
    }

    /// <summary>
    /// Overload taking arbitrary objects, such as the ints and strings tryL passes in its
    /// diagnostic lines.
    /// </summary>
    public static MsgL L(string format, params object[] args)
    {
      return new MsgL(format, args);
    }

    /// <summary>
    /// Never lets an exception escape. A null format gives a fixed message. A failed construction
    /// gives one English message listing the format, every argument and the exception text, one per
    /// line. If that also throws, for example because args is null, the shared
    /// unrecoverableProcessingError is returned.
    /// </summary>
    public static MsgL tryL(string format, params object[] args)
    {
      try
      {
        if (format == null)
        {
          return new MsgL("@(invalid null string as message argument)");
        }
        return new MsgL(format, args);
      }
      catch (Exception ex)
      {
        try
        {
          List<MsgL> list = new List<MsgL>();
          list.Add(L("@Unable to construct message:"));
          list.Add(L("@format: '{0}'", format));

          for (int i = 0; i < args.Length; i++)
          {
            list.Add(L("@argument #{0}: '{1}'", i, args[i]));
          }
          list.Add(L("@Exception message: '{0}'", ex.Message));

          StringBuilder sb = new StringBuilder();
          foreach (MsgL line in list)
          {
            // Each diagnostic line is rendered in English with the non-throwing variant before the
            // lines are joined.
            sb.AppendLine(line.tryMakeHumanReadableString(Mode.English));
          }

          // The joined text is prefixed with the must-not-translate token and wrapped as a single
          // literal message.
          return L("@" + sb.ToString());
        }
        catch (Exception)
        {
          return unrecoverableProcessingError;
        }
      }
    }

    public static MsgL L(string format)
    {
      return new MsgL(format);
    }


    #endregion



    #region Make Human Readable


    /// <summary>
    /// LanguageTarget2.English maps to English mode. Every other value maps to Translated.
    /// </summary>
    private static Mode GetMode(LanguageTarget2 target)
    {
      return (target == LanguageTarget2.English) ? Mode.English : Mode.Translated;
    }

    /// <summary>
    /// LanguageTarget2.English pairs with Display. Every other value pairs with Report, so
    /// Translated with Display cannot be reached through the LanguageTarget2 overloads.
    /// </summary>
    private static LanguageTarget GetTarget(LanguageTarget2 target)
    {
      return (target == LanguageTarget2.English) ? LanguageTarget.Display : LanguageTarget.Report;
    }



    public string MakeHumanReadableString(LanguageTarget2 target)
    {
      return MakeHumanReadableString_(GetMode(target), GetTarget(target));
    }

    public string MakeHumanReadableString(Mode mode, LanguageTarget target)
    {
      return MakeHumanReadableString_(mode, target);
    }

    public string MakeHumanReadableString(Mode mode)
    {
      // Defaults the target to Display.
      return MakeHumanReadableString(mode, LanguageTarget.Display);
    }

    public abstract string MakeHumanReadableString_(Mode mode, LanguageTarget target);


    public string ToEnglishString()
    {
      // Goes through the lower-case abstract overload, which LocalizableMsg routes to the Display
      // target.
      return this.makeHumanReadableString(Mode.English);
    }

    public string ToTranslatedString()
    {
      return this.makeHumanReadableString(Mode.Translated);
    }

    public string ToTranslatedString(LanguageTarget target)
    {
      return MakeHumanReadableString(Mode.Translated, target);
    }

    public string ToTranslatedString(LanguageTarget2 target)
    {
      return this.MakeHumanReadableString(target);
    }



    /// <summary>
    /// Wraps the English text with the runtime type name. For example, a MsgF reading Hello gives
    /// "$MsgF$Hello$". A failure while formatting comes back as error text instead of an exception.
    /// </summary>
    public override string ToString()
    {
      try
      {
        return "$" + this.GetType().Name + "$" + this.makeHumanReadableString(Mode.English) + "$";
      }
      catch (System.Exception e)
      {
        return "Error formatting string: " + e.Message;
      }

    }
    public abstract string makeHumanReadableString(Mode mode);



    /// <summary>
    /// Ordered collection of messages, each with its own indent level, rendered later by the static
    /// makeHumanReadableString.
    /// </summary>
    public class MsgList
    {
      private List<ListEntry> entries = new List<ListEntry>();

      public void add(int indentLevel, Msg msg) { entries.Add(new ListEntry(msg, indentLevel)); }
      public void add(Msg msg) { add(0, msg); }
      /// <summary>
      /// Splits on both CR and LF and drops empty pieces, so "a\r\n\r\nb" gives two entries, a and
      /// b, with blank lines removed. Each line is wrapped as must-not-translate literal text. A
      /// null string adds nothing.
      /// </summary>
      public void addLines(int indentLevel, string sourceString)
      {
        if (sourceString == null) { return; }
        string[] lines = sourceString.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < lines.Length; i++)
        {
          Entries.Add(new ListEntry(L("@" + lines[i]), indentLevel));
        }
      }

      /// <summary>
      /// Appends the other list's entries with their levels shifted by indentLevel. For example, an
      /// entry at level 1 added with indentLevel 2 lands at level 3.
      /// </summary>
      public void add(int indentLevel, MsgList msgs)
      {
        for (int i = 0; i < msgs.Entries.Count; i++)
        {
          ListEntry item = msgs.entries[i];
          add(item.IndentLevel + indentLevel, item.getMsg());
        }
      }

      public List<ListEntry> Entries { get { return entries; } }

      public string makeHumanReadableString(Mode mode, int indentSize)
      {
        return Msg.makeHumanReadableString(entries, mode, indentSize);
      }


    }

    /// <summary>
    /// Pairs a message with its indent level. Both are fixed at construction.
    /// </summary>
    public class ListEntry
    {
      private Msg msg;
      public Msg getMsg() { return msg; }
      private int indentLevel;
      public int IndentLevel { get { return indentLevel; } }

      public ListEntry(Msg msg, int indentLevel)
      {
        this.msg = msg;
        this.indentLevel = indentLevel;
      }
    }



    /// <summary>
    /// Tells makeTokenString whether to empty the builder first (clear) or write after its existing
    /// content (append).
    /// </summary>
    public enum SBMode
    {
      clear,
      append
    }

    /// <summary>
    /// Enumerates languages supported for IntelliSpec string resources
    /// </summary>
    public enum Mode
    {
      /// <summary>
      /// Every alias below shares one of these underlying values, so checks such as mode ==
      /// Mode.English hold for every English alias.
      /// </summary>
      English = 0,
      Translated = 1,
      /// <summary>
      /// UnitTest has no alias and is not equal to English, so the shown lookups treat it like
      /// Translated.
      /// </summary>
      UnitTest = 2,
      // Names the callers use for the same two renderings.
      EnglishOnly = English, EnglishSourceString = English, SourceCode = English, Pseudo = English,
      /// <summary>
      /// These names equal English, so they select the English resource.
      /// </summary>
      WithTokens = English, CRWithoutCCWithCRLFInsteadOfLF = English, enMptId_allDefaults = English,
      /// <summary>
      /// These names equal Translated, so they select the translated resource.
      /// </summary>
      TranslatedOrEnglish = Translated, Translate = Translated, TranslatedString = Translated,
      Localized = Translated, internationalized = Translated, Terminal = Translated, Visual = Translated,
      Normal = Translated, Default = Translated, Dflt = Translated, Detailed = Translated,
      BasicInfo = Translated, FormForDisplayWithScript = Translated, MostlyTranslated = Translated,
      Fallback = Translated, EXCEPT = Translated, AlwaysMakeReadable = Translated,
      WOCodesOrAltCodes = Translated, Short = Translated, Simple = Translated, Extended = Translated,
      Formatted_RightJustify = Translated, USE_NEWLINES = Translated
    }


    #endregion

    protected string extractFmt(string format)
    {
      string rval = "@";

      if (format == null)
      {
        rval = "@ERROR: NULL ARGUMENT STRING";
        throw new ArgumentNullException();
      }

      rval = format;
      if (this is LocalizableMsg)
      {
        if (rval.Length == 0 || rval[0] != MUST_TRANSLATE_TOKEN)
        {
          rval = MUST_TRANSLATE_TOKEN + rval;
        }

        if (rval[0] != MUST_TRANSLATE_TOKEN)
        {
          throw new System.ArgumentException("Use children of this class only for literals marked as 'must-translate,' i.e., with a leading backquote '`'.");
        }
      }
      else if (this is NonLocalizableMsg)
      {
        if (rval.Length == 0 || rval[0] != MUST_NOT_TRANSLATE_TOKEN)
        {
          rval = MUST_NOT_TRANSLATE_TOKEN + rval;
        }

        if (rval[0] != MUST_NOT_TRANSLATE_TOKEN)
        {
          throw new System.ArgumentException("Use children of this class only for literals marked as 'must-not-translate,' i.e., with a leading '@'.");
        }
      }
      return rval.Substring(1);
    }

    #region "Xml String Serialization and Deserialization"

    /// <summary>
    /// Returns the element's contained text, both quote characters included, only when it starts
    /// and ends with a double quote. Otherwise returns null. The bounds are inclusive, so the
    /// length is end − start + 1.
    /// </summary>
    private static string getLiteralContentString(string s, Xml.Element element)
    {
      int start = element.NdxContainedXmlFirst;
      int end = element.NdxContainedXmlLast;

      if (s[start] != '\"') return null;
      if (s[end] != '\"') return null;

      int length = 1 + end - start;
      return s.Substring(start, length);

    }

    /// <summary>
    /// Accepts three shapes. A leaf holding a quoted string becomes a literal MsgL. A node with no
    /// children becomes an empty literal. A node with an ID child and an optional Args child
    /// becomes a MsgS. Any failure returns null with err describing the place. If ID or Args
    /// appears twice, the last one wins, and any other child name is rejected.
    /// </summary>
    public static Msg fromXmlString(string s, out string err)
    {
      const string ELEM_MSG = "Msg";
      const string ELEM_ID = "ID";
      const string ELEM_ARGS = "Args";

      err = null;
      Xml.Element xmlObj = Xml.Element.fromString(s, out err);
      if (xmlObj == null)
      {
        return null;
      }
      if (xmlObj.Name != ELEM_MSG)
      {
        err = string.Format("Expected element with name '{0}' but found {1}.", ELEM_MSG, xmlObj.info());
        return null;
      }

      // An element that is not a Node is read as a quoted literal leaf.
      Xml.Element.Node parent = xmlObj as Xml.Element.Node;
      if (parent == null)
      {
        string content = getLiteralContentString(s, xmlObj);
        if (content == null)
        {
          err = string.Format("Expected a quoted string at {0} but found '{1}'", xmlObj.info(), xmlObj.getContainedXml(s));
          return null;
        }
        StringBuilder sb = new StringBuilder();
        // Converts the quoted XML content into plain text in sb. On failure, err is replaced by a
        // message that embeds the parser's reason.
        if (!Xml.xmlContentToString(content, sb, out err))
        {
          err = string.Format("Failed to parse '{0}' in {1} as a leaf. Reason: {2}", content, xmlObj.info(), err);
          return null;
        }
        return L("@" + sb.ToString());
      }

      //<Msg><ID>CLK_BTN_OK_DSP</ID></Msg>
      //<Msg><ID>TEMP_1_STR</ID><Args><_0>Left</_0></Args></Msg>
      if (parent.Children.Count == 0)
      {
        return L("@");
      }

      Xml.Element idElem = null;
      Xml.Element argsElem = null;

      foreach (var child in parent.Children)
      {
        if (child.Name == ELEM_ID)
        {
          idElem = child;
        }
        else if (child.Name == ELEM_ARGS)
        {
          argsElem = child;
        }
        else
        {
          err = string.Format("Unexpected node {0}. Expected one of ({1}, {2}).", child.info(), ELEM_ID, ELEM_ARGS);
          return null;
        }
      }

      if (idElem == null)
      {
        err = string.Format("Did not find required node '{0}' at {1}.", ELEM_ID, xmlObj.info());
        return null;
      }

      Xml.Element.Leaf id = idElem as Xml.Element.Leaf;
      if (id == null)
      {
        err = string.Format("Expected a leaf for {0} but found a type {1}.", idElem.info(), idElem.GetType().Name);
        return null;
      }

      Xml.Element.Node args = null;
      int argCount = 0;

      if (argsElem != null)
      {
        args = argsElem as Xml.Element.Node;
        if (args == null)
        {
          err = string.Format("Expected a node for {0} but found a type {1}.", argsElem.info(), argsElem.GetType().Name);
          return null;
        }
        argCount = args.Children.Count;
      }

      // Resolves the ID by name, passing the argument count found under Args.
      StrID str = StrInternal._fromIDName(id.Content, argCount, out err);

      if (null == str)
      {
        err = string.Format("Unable to interpret leaf at {0}. Reason: {1}", id.info(), err);
        return null;
      }

      ArgBase[] arg = new ArgBase[argCount];

      for (int i = 0; i < argCount; i++)
      {

        Xml.Element child = args.Children[i];

        // Takes the child's raw contained XML, inclusive of both bounds, and hands it to the
        // argument parser.
        int len = 1 + child.NdxContainedXmlLast - child.NdxContainedXmlFirst;
        string argString = s.Substring(child.NdxContainedXmlFirst, len);

        // The child's name must be a single character, which selects the argument type. The
        // child's position gives the argument's index.
        if (child.Name.Length != 1)
        {
          err = string.Format("Found an invalid argument for {0}. Reason: child '{1}' has an invalid valid name.", args.info(), child.info());
          return null;
        }

        char argType = child.Name[0];
        ArgBase argItem = ArgBase.fromXml(argType, argString, out err);

        // A non-null err rejects the argument even when an object was returned.
        if (argItem == null || err != null)
        {
          err = string.Format("Found an invalid arguments for {0}. Reason: {1}", args.info(), err);
          return null;
        }
        arg[i] = argItem;
      }

      // Always yields a MsgS, whichever builder produced the serialized message.
      return new MsgS(str, arg);
    }

    #endregion
  }





  /// <summary>
  /// Message whose format comes from a StrID in the shared resource store. The string and StrID
  /// constructors catch every exception and fall back to Str.Error.Dflt with no arguments, so a
  /// message object is always produced.
  /// </summary>
  public abstract class LocalizableMsg : Msg
  {
    private StrID msg;
    public StrID FormatString { get { return msg; } }

    /// <summary>
    /// Null until SetFormatReplacements is called. Rendering calls Begin, Apply, PostProcess and
    /// End on it in that order.
    /// </summary>
    private FormatReplacements m_formatReplacements;


    /// <summary>
    /// Registers an empty temporary format with zero parameters and keeps no arguments.
    /// </summary>
    protected LocalizableMsg(bool empty)
      : base()
    {
      msg = Loc.TheInstance.getTemporary("", 0);
      this.FormatArgs = new ArgBase[0];
    }


    /// <summary>
    /// Goes through the string constructor first; the development-build check runs only afterwards.
    /// </summary>
    protected LocalizableMsg(Name format, params ArgBase[] args)
      : this((string)format, args)
    {
      if (IsDevelopmentBuild)
      {
        throw new InvalidOperationException("Illegal use of type Name as a localizable string: " + (string)format);
      }
    }

    protected LocalizableMsg(Literal format, params ArgBase[] args)
      : this((string)format, args)
    {
      if (IsDevelopmentBuild)
      {
        throw new InvalidOperationException("Illegal use of type Literal as a localizable string: " + (string)format);
      }
    }

    /// <summary>
    /// Control characters are escaped first, so "a\nb" is stored as the text a\nb. Then the token
    /// is stripped and the unique placeholders are counted. On a mismatch, the error text itself
    /// becomes a zero-parameter temporary format, and the arguments are dropped so rendering shows
    /// that text. For example, "Value {0} of {0}" with one argument counts 1 and passes.
    /// </summary>
    protected LocalizableMsg(string format, params ArgBase[] args)
      : base(args)
    {
      try
      {
        bool bFormatHasControlSequences = (-1 != format.IndexOfAny(new char[] { '\r', '\n', '\t' }));
        if (bFormatHasControlSequences)
        {
          format = format.Replace("\r", "\\r");
          format = format.Replace("\n", "\\n");
          format = format.Replace("\t", "\\t");
        }

        string error = null;


        string sFmt = extractFmt(format);

        List<string> toks = new List<string>();
        error = Strings.ExtractFormatParams(sFmt, toks);
        if (error == null)
        {
          int paramCount = Strings.CountUniqueFormatParams(toks);
          // base(args) already stored this same array, so the two lengths agree here.
          if (args.Length != this.FormatArgs.Length)
            throw new Exception("Assertion failed: args ! FormatArgs");

          if (paramCount != args.Length)
          {
            error = string.Format("Mismatched argument counts for string '{0}'. String requires {1} arguments, found {2}.",
              format, paramCount, args.Length);
          }
        }
        if (error != null)
        {
          string arg = this.MakeErrorString(error, null, args);
          this.msg = Loc.TheInstance.getTemporary(arg, 0);
          this.FormatArgs = new ArgBase[0];
          error = arg;
        }
        if (error == null)
        {
          // The validated format is registered as a temporary ID carrying the argument count.
          this.msg = Loc.TheInstance.getTemporary(sFmt, this.FormatArgs.Length);
          this.FormatArgs = new ArgBase[args.Length];
          args.CopyTo(this.FormatArgs, 0);
        }

      }
      catch (System.Exception e)
      {
        System.Diagnostics.Trace.WriteLine(e.Message);
        this.msg = Str.Error.Dflt;
        this.FormatArgs = new ArgBase[0];
      }
    }

    /// <summary>
    /// Counts are rechecked only when the ID's ParamCount differs from the number of arguments. The
    /// check recounts placeholders in the translated text, so a translation that matches the
    /// arguments is still accepted. A null msg throws on ParamCount and ends in the Str.Error.Dflt
    /// fallback.
    /// </summary>
    protected LocalizableMsg(StrID msg, params ArgBase[] args)
      : base()
    {
      try
      {
        string error = null;
        if (msg.ParamCount != args.Length)
        {
          string translated = Loc.TheInstance.getTranslatedString(msg);
          List<string> toks = new List<string>();
          error = Strings.ExtractFormatParams(translated, toks);
          if (error == null)
          {
            int paramCount = Strings.CountUniqueFormatParams(toks);
            if (paramCount != args.Length)
            {
              error = string.Format("Mismatched argument counts: Expected {0} arguments, found {1}.", paramCount, args.Length);
            }
          }
        }
        if (error != null)
        {
          string sMake = this.MakeErrorString(error, msg, args);
          this.msg = Loc.TheInstance.getTemporary(sMake, 0);
          this.FormatArgs = new ArgBase[0];
          error = sMake;
        }
        if (error == null)
        {
          this.FormatArgs = new ArgBase[args.Length];
          args.CopyTo(this.FormatArgs, 0);
          this.msg = msg;
        }
      }
      catch (System.Exception e)
      {
        System.Diagnostics.Trace.WriteLine(e.Message);
        this.msg = Str.Error.Dflt;
        this.FormatArgs = new ArgBase[0];
      }
    }


    /// <summary>
    /// Use to replace one or more format arguments with specified strings.
    /// The string may itself be a format string.
    /// NOTE: Would make more sense to have this as a constructor parameter,
    /// but the child class parameter list style makes it difficult to assure
    /// all constructors for all child classes are updated.
    /// </summary>
    public override void SetFormatReplacements(params FormatReplacement[] formatReplacements)
    {
      // Each call replaces any previously set replacements; they do not accumulate.
      m_formatReplacements = new FormatReplacements(formatReplacements);
    }






    /// <summary>
    /// Builds diagnostic text such as "String Error:&lt;reason&gt; ID=&lt;name&gt;
    /// Args=([Int64]5,(null))". Each argument is read inside its own try, so one failing getValue
    /// writes "(error)" and the rest are still listed. Any other failure keeps the text built so
    /// far.
    /// </summary>
    protected string MakeErrorString(string sErr, StrID msgOriginal, ArgBase[] argsOriginal)
    {

      string rval = "String Error:" + sErr ?? "ERROR";

      try
      {
        if (msgOriginal != null)
        {
          rval += " ID=" + msgOriginal.IDName ?? "(null),";
        }

        rval += " Args=";
        if (argsOriginal == null)
        {
          rval += "(null)";
        }
        else
        {
          rval += "(";
          for (int i = 0; i < argsOriginal.Length; i++)
          {
            ArgBase arg = argsOriginal[i];
            if (arg != null)
            {
              try
              {
                object value = arg.getValue();
                if (value != null)
                {
                  rval += "[" + value.GetType().Name + "]" + value.ToString();
                }
                else
                {
                  rval += "(value null)";
                }
              }
              catch (Exception)
              {
                rval += "(error)";
              }
            }
            else
            {
              rval += "(null)";
            }
            if (i < argsOriginal.Length - 1)
            {
              rval += ",";
            }
          }
          rval += ")";
        }
      }
      catch (Exception)
      {
      }

      return rval;
    }




    public bool HasTranslation(LanguageTarget target)
    {
      // Asks the resource store about this message's StrID, using the report variant only for the
      // Report target.
      return Loc.TheInstance.HasTranslation(this.FormatString, target == LanguageTarget.Report);
    }




    #region "Msg Overrides"
    /// <summary>
    /// Resolves format string for current language.
    /// </summary>

    public override string makeHumanReadableString(Mode mode)
    {
      // Fixes the target to Display.
      return MakeHumanReadableString_(mode, LanguageTarget.Display);
    }

    /// <summary>
    /// The steps run in this order: expand arguments (marking ignored indexes), fetch the format,
    /// apply the replacements, then format with the culture chosen from mode and target. After
    /// that, upper-case if requested, then post-process and end the replacement pass.
    /// </summary>
    public override string MakeHumanReadableString_(Mode mode, LanguageTarget target)
    {
      // Starts as "(null)" so the error log has a value if the lookup throws before fmt is
      // assigned.
      string fmt = "(null)";
      try
      {
        object[] args = ExpandArgs(this.FormatArgs, mode, target, m_formatReplacements);
        fmt = (mode == Mode.English) ?
          Loc.TheInstance.getEnglishString(msg) :
          Loc.TheInstance.getTranslatedString(msg, target == LanguageTarget.Report);

        if (m_formatReplacements != null)
        {
          m_formatReplacements.Begin(fmt);
          fmt = m_formatReplacements.Apply(fmt);
        }

        var culture = LanguageHelper.GetLanguage(mode, target);
        string finalString = String.Format(culture, fmt, args);
        if (_UseCaps) { finalString = finalString.ToUpper(); }
        if (m_formatReplacements != null)
        {
          finalString = m_formatReplacements.PostProcess(finalString, culture);
          m_formatReplacements.End();
        }

        return finalString;
      }
      catch (Exception ex)
      {
        // At design time the whole inner-exception chain is traced, indenting one level per inner
        // exception. The indent level is restored afterwards.
        if (WelsaRia.CompilerSettings.IsDesignTime())
        {
          int ndxTabLevel = System.Diagnostics.Trace.IndentLevel;
          try
          {
            while (true)
            {
              System.Diagnostics.Trace.WriteLine(ex.Message);
              System.Diagnostics.Trace.WriteLine(ex.StackTrace);
              System.Diagnostics.Trace.WriteLine(ex.Source ?? "(null source)");
              if (ex.TargetSite != null)
              {
                System.Diagnostics.Trace.WriteLine("Target:");
                System.Diagnostics.Trace.Indent();
                System.Diagnostics.Trace.WriteLine(ex.TargetSite.Name);
                System.Diagnostics.Trace.WriteLine(ex.TargetSite.DeclaringType.AssemblyQualifiedName);
                System.Diagnostics.Trace.Unindent();
              }
              if (ex.InnerException != null)
              {
                System.Diagnostics.Trace.Indent();
                ex = ex.InnerException;
              }
              else
              {
                break;
              }
            }
          }
          finally
          {
            System.Diagnostics.Trace.IndentLevel = ndxTabLevel;
          }
          return "FORMATTING ERROR";
        }
        else
        {
          // Otherwise, logs one InternalError entry for the format string and one per argument,
          // giving its value and full type name, before writing the exception. Both branches
          // return the same placeholder text.
          List<global::Logging.Log.LogEntry> entries = new List<global::Logging.Log.LogEntry>();
          entries.Add(new global::Logging.Log.LogEntry(global::Logging.Log.LogType.InternalError, 0,
            L("@Formatting failed for format string {0}", fmt)));
          //PWSB-615 add more details describing format args to log entry for error reporting
          for (int i = 0; i < this.FormatArgs.Length; i++)
          {
            string value = "(null)";
            string type = "(null)";
            ArgBase argument = this.FormatArgs[i];
            object obj = (argument != null) ? argument.getValue() : null;
            if (obj != null)
            {
              value = obj.ToString();
              type = obj.GetType().FullName;
            }
            entries.Add(new global::Logging.Log.LogEntry(global::Logging.Log.LogType.InternalError, 0,
              L("@Format arg #{0} = '{1}' of type {2}", i, value, type)));
          }
          global::Logging.Log.writeException(entries, ex);
          return "FORMATTING ERROR";
        }
      }
    }







    #endregion "Msg Overrides"





    #region "Xml String Serialization"

    /// <summary>
    /// Writes the form fromXmlString reads:
    /// &lt;Msg&gt;&lt;ID&gt;name&lt;/ID&gt;&lt;Args&gt;…&lt;/Args&gt;&lt;/Msg&gt;, leaving out Args
    /// when there are no arguments. Each argument writes its own XML in order.
    /// </summary>
    public void makeTokenString(StringBuilder sb)
    {
      makeTokenString(sb, SBMode.append);
    }

    public void makeTokenString(System.Text.StringBuilder sb, SBMode mode)
    {
      if (mode == SBMode.clear)
      {
        // Empties the builder so the output replaces any earlier content.
        sb.Remove(0, sb.Length);
      }

      sb.Append("<Msg>");
      sb.Append("<ID>");
      sb.Append(this.FormatString.IDName);
      sb.Append("</ID>");
      if (this.ArgCount > 0)
      {
        sb.Append("<Args>");

        foreach (ArgBase arg in this.FormatArgs)
        {
          arg.toXml(sb);
        }

        sb.Append("</Args>");
      }

      sb.Append("</Msg>");
    }

    #endregion



  }

  /// <summary>
  /// Renders through the localizable path, then keeps only the part TextHelper.ExtractSymbol
  /// extracts from the text.
  /// </summary>
  public class MsgSymbol : LocalizableMsg
  {

    public MsgSymbol(string symbol)
      : base(symbol)
    { }
    public MsgSymbol(StrID symbol)
      : base(symbol)
    { }




    public override string MakeHumanReadableString_(Mode mode, LanguageTarget target)
    {
      string baseString = base.MakeHumanReadableString_(mode, target);
      return TextHelper.ExtractSymbol(baseString);
    }

    /// <summary>
    /// Hides the base parser. It keeps only the parsed StrID and drops any arguments. When the
    /// parsed message is not a LocalizableMsg, it returns null, and err keeps whatever the parse
    /// set, which can be null.
    /// </summary>
    new public static MsgSymbol fromXmlString(string xmlElementContent, out string err)
    {
      Msg size = Msg.fromXmlString(xmlElementContent, out err);
      LocalizableMsg msgObj = size as LocalizableMsg;
      return (msgObj == null) ? null : new MsgSymbol(msgObj.FormatString);
    }

    public override Msg createCopy()
    {
      // The copy shares the same StrID, but format replacements set on the original are not
      // carried over.
      return new MsgSymbol(FormatString);
    }
  }
}
