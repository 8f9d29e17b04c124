using System;
using System.Runtime.Serialization;

using Mt = Misc.Text;
using Pr = Selmerix.Localization;
using Log = Logging.Log;

namespace Misc.Exceptions
{
    // Notes:
    // - Do not remove the Serializable/GetObjectData boilerplate unless
    //   you want to have _really_ bizarre problems.

    // Internal logic errors and other conditions really dandy to the
    // unsuspecting end-user.

    /// <summary>
    /// Exception class to represent an internal implementation/logic/configuration error. 
    /// This error is somewhat of a catch-all that no one should ever expect to see.
    /// </summary>
    [Serializable()]
    public class InternalError : System.Exception
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an InternalError exception.</summary>
        protected InternalError(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default constructor.</summary>
        public InternalError() { }

        /// <summary>Construct using a message string.</summary>
        public InternalError(string msg) : base(msg) { }

        /// <summary>Construct using a nested exception.</summary>
        public InternalError(Exception innerException, string format, params object[] args) : base(Mt.Strings.tryFormat(format, args), innerException) { }

        /// <summary>Consruct using a format string.</summary>
        public InternalError(string format, params object[] args) : base(Mt.Strings.tryFormat(format, args)) { }

        /// <summary>Construct using a message string and nested exception.</summary>
        public InternalError(string msg, System.Exception innerException) : base(msg, innerException) { }

        /// <summary>Construct using a LiteralKey object (used to support localization.)</summary>
        public InternalError(Pr.MsgL msg) : base(msg == null ? "" : msg.tryMakeHumanReadableString(Pr.Msg.Mode.AlwaysMakeReadable)) { }

        /// <summary>
        /// These overloads write the exception to the log as it is constructed; any logging failure
        /// is swallowed so that building the exception never throws something else.
        /// </summary>
        public InternalError(Log log, string msg) : this(msg) { try { Log.writeException(log, this); } catch { } }
        public InternalError(Log log, string format, params object[] args) : this(format, args) { try { Log.writeException(log, this); } catch { } }
        public InternalError(Log log, Pr.MsgL msg) : this(msg) { try { Log.writeException(log, this); } catch { } }

    };

    // Content errors at the task or barrier level.

    /// <summary>
    /// Exception class to represent a content error.
    /// </summary>
    [Serializable()]
    public class ContentError : System.Exception
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an ContentError exception.</summary>
        protected ContentError(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default constructor.</summary>
        public ContentError() { }

        /// <summary>Construct using a message string.</summary>
        public ContentError(string msg) : base(msg) { }

        /// <summary>Construct using a nested exception.</summary>
        public ContentError(Exception innerException, string format, params object[] args) : base(Mt.Strings.tryFormat(format, args), innerException) { }

        /// <summary>Consruct using a format string.</summary>
        public ContentError(string format, params object[] args) : base(Mt.Strings.tryFormat(format, args)) { }

        /// <summary>Construct using a message string and nested exception.</summary>
        public ContentError(string msg, System.Exception innerException) : base(msg, innerException) { }

        /// <summary>Construct using a LiteralKey object (used to support localization.)</summary>
        public ContentError(Pr.MsgL msg) : base(msg == null ? "" : msg.tryMakeHumanReadableString(Pr.Msg.Mode.AlwaysMakeReadable)) { }

        /// <summary>
        /// Logging happens at construction, not at throw, so an instance built but never thrown is
        /// still logged; a logging failure is ignored.
        /// </summary>
        public ContentError(Log log, string msg) : this(msg) { try { Log.writeException(log, this); } catch { } }
        public ContentError(Log log, string format, params object[] args) : this(format, args) { try { Log.writeException(log, this); } catch { } }
        public ContentError(Log log, Pr.MsgL msg) : this(msg) { try { Log.writeException(log, this); } catch { } }

    };

    #region InternalError derivatives

    // Developer error constructing the software or configuring something that was "known" at compile time.
    /// <summary>
    /// Exception class to catch default case statement in a switch block.
    /// </summary>
    [Serializable()]
    public class IllegalDefaultCase : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an IllegalDefaultCase exception.</summary>
        protected IllegalDefaultCase(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public IllegalDefaultCase() { }

        /// <summary>Construct using a message string.</summary>
        public IllegalDefaultCase(string msg) : base(msg) { }

        /// <summary>Construct using a message and nested exception.</summary>
        public IllegalDefaultCase(string msg, System.Exception innerException) : base(msg, innerException) { }

        /// <summary>Construct using a format string and parameters.</summary>
        public IllegalDefaultCase(string format, params object[] args) : base(format, args) { }

        /// <summary>Construct using a format string and parameters. Also write to log.</summary>
        public IllegalDefaultCase(Log log, string format, params object[] args) : base(log, format, args) { }

        /// <summary>Construct using an enumeration type and value.</summary>
        public IllegalDefaultCase(Type enumType, Enum switchArg) :
                base(Pr.Msg.L("@Value '{0}' not handled in switch statement for enumeration type {1}.",
                              new object[] { (enumType == null || switchArg == null ? "null" : Enum.GetName(enumType, switchArg)),
                                             (enumType == null ? "null" : enumType.FullName) }))
        { }

        /// <summary>
        /// The enum type comes from the value itself, so only a null argument yields the text
        /// "null" for both the value and the type name.
        /// </summary>
        public IllegalDefaultCase(Enum switchArg) :
                base(Pr.Msg.L("@Value '{0}' not handled in switch statement for enumeration type {1}.",
                              new object[] { (switchArg == null ? "null" : Enum.GetName(switchArg.GetType(), switchArg)),
                                             (switchArg == null ? "null" : switchArg.GetType().FullName) }))
        { }
    };


    // Developer tried to create an instance that was not created,
    // This would be a Xxxx.create() method called somewhere else than in Xxxx.instance().
    // Or the instance has an automatic initialisation problem that needs to be fixed.
    /// <summary>
    /// Exception class to denote an instance was not created.
    /// </summary>
    [Serializable()]
    public class InstanceNotCreated : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an InstanceNotCreated exception.</summary>
        protected InstanceNotCreated(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public InstanceNotCreated() { }

        /// <summary>Construct using a message string.</summary>
        public InstanceNotCreated(string msg) : base(msg) { }

        /// <summary>Construct using a message and nested exception.</summary>
        public InstanceNotCreated(string msg, System.Exception innerException) : base(msg, innerException) { }
    };

    // Developer tried to create an instance that was already created.
    /// <summary>
    /// Exception class to denote an instance was already created.
    /// </summary>
    [Serializable()]
    public class InstanceAlreadyCreated : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an InstanceAlreadyCreated exception.</summary>
        protected InstanceAlreadyCreated(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public InstanceAlreadyCreated() { }

        /// <summary>Construct using a message string.</summary>
        public InstanceAlreadyCreated(string msg) : base(msg) { }

        /// <summary>Construct using a message and nested exception.</summary>
        public InstanceAlreadyCreated(string msg, System.Exception innerException) : base(msg, innerException) { }

        /// <summary>Construct using a Log object and message.</summary>
        public InstanceAlreadyCreated(Log log, string msg) : base(log, msg) { }

        /// <summary>Construct using a Log object, message, and format arguments.</summary>
        public InstanceAlreadyCreated(Log log, string msg, params object[] args) : base(log, msg, args) { }

    };

    // Content errors i.e., barrier definition file errors.
    /// <summary>
    /// Exception class to signal problems with an XML attribute.
    /// </summary>
    [Serializable()]
    public class XmlAttributeException : System.Xml.XmlException
    {
        /// <summary>
        /// The deserialization constructor lets this type cross serialization boundaries like its
        /// base.
        /// </summary>
        protected XmlAttributeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public XmlAttributeException(string msg) : base(msg) { }
    }

    /// <summary>
    /// Exception class to signal problems with an XML attribute value.
    /// </summary>
    [Serializable()]
    public class XmlAttributeValueException : XmlAttributeException
    {
        /// <summary>
        /// The deserialization constructor lets this type cross serialization boundaries like its
        /// base.
        /// </summary>
        protected XmlAttributeValueException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// The message names the value first, then the attribute, then the element, which is the
        /// reverse of the parameter order.
        /// </summary>
        public XmlAttributeValueException(string element, string attr, string value) :
                                base(string.Format("Invalid value '{0}' for attribute '{1}' of element '{2}'.", value, attr, element))
        { }
        /// <summary>
        /// The extra message goes on its own line after the standard text.
        /// </summary>
        public XmlAttributeValueException(string element, string attr, string value, string msg) :
                                base(string.Format("Invalid value '{0}' for attribute '{1}' of element '{2}'.", value, attr, element) +
                                     System.Environment.NewLine + msg)
        { }
    }

    /// <summary>
    /// Exception class to signal unrecognised tag.
    /// </summary>
    [Serializable()]
    public class XmlTagException : System.Xml.XmlException
    {
        /// <summary>
        /// The deserialization constructor lets this type cross serialization boundaries like its
        /// base.
        /// </summary>
        protected XmlTagException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public XmlTagException(string tagFound, string tagExpected) : base(string.Format("unexpected tag '{0}', expected '{1}'.", tagFound, tagExpected)) { }
    }

    /// <summary>
    /// Exception class to notify user that the absolute path does not exist.
    /// </summary>
    [Serializable()]
    public class PathNotFoundException : System.IO.IOException
    {
        /// <summary>
        /// The path is kept only in this field and is not part of the message text.
        /// </summary>
        private string path;

        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a PathNotFoundException exception.</summary>
        protected PathNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Construct using absolute path.
        /// </summary>
        /// <param name="path">The absolute path that does not exist.</param>
        public PathNotFoundException(string path) : base(string.Format("The absolute path does not exist."))
        {
            // The path is stored as given, with no check that it is absolute or non-null.
            this.path = path;
        }
        public string Path { get { return this.path; } }
    }

    /// <summary>
    /// Exception class to notify user that the combined path does not exist.
    /// </summary>
    [Serializable()]
    public class PathCombineException : System.IO.IOException
    {
        /// <summary>
        /// Root and path are kept only in these fields; the message does not contain them.
        /// </summary>
        private string root;
        private string path;

        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a PathCombineException exception.</summary>
        protected PathCombineException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Construct using root and path.
        /// </summary>
        /// <param name="root">The root of the combined path.</param>
        /// <param name="path">The path combined with the root.</param>
        public PathCombineException(string root, string path)
            : base(string.Format("The combined path does not exist."))
        {
            this.root = root;
            this.path = path;
        }

        public string Root { get { return this.root; } }
        public string Path { get { return this.path; } }
    }

    /// <summary>
    /// Exception class to notify user that the dimensions do not agree.
    /// </summary>
    [Serializable()]
    public class DimensionMismatchException : System.Exception
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a DimensionMismatchException exception.</summary>
        protected DimensionMismatchException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Ctor requires expected and found dimensions.
        /// </summary>
        public DimensionMismatchException(int nxExpected, int nyExpected, int nxFound, int nyFound) :
                                                base(string.Format("Dimension mismatch. Expected: ({0},{1}), Found: ({2}, {3})",
                                                                   nxExpected, nyExpected, nxFound, nyFound))
        {
        }
    }


    /// <summary>
    /// Exception class to notify user that the sizes do not agree.
    /// </summary>
    [Serializable()]
    public class ArraySizeMismatchException : System.Exception
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an ArraySizeMismatchException exception.</summary>
        protected ArraySizeMismatchException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Ctor requires the sizes of both arrays.
        /// </summary>
        public ArraySizeMismatchException(int n1, int n2) :
                            base(string.Format("Array size mismatch. Array1: {0}, Array2: {1}",
                                               n1, n2))
        {
        }
    }
    #endregion



    #region SystemException derivatives

    // Developer logic errors.
    /// <summary>
    /// Exception class to catch assertion violations.
    /// </summary>
    [Serializable()]
    public class AssertionFailedException : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an AssertionFailedException exception.</summary>
        protected AssertionFailedException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public AssertionFailedException() { }

        /// <summary>Construct using a message string.</summary>
        public AssertionFailedException(string msg) : base(msg) { }

        /// <summary>Construct using a format string and parameters.</summary>
        public AssertionFailedException(string format, params object[] args) : base(format, args) { }
    };

    // Developer logic errors.
    /// <summary>
    /// Exception class to catch illegal state violations.
    /// </summary>
    [Serializable()]
    public class InvalidStateException : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an InvalidStateException exception.</summary>
        protected InvalidStateException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public InvalidStateException() { }

        /// <summary>Construct using a message string.</summary>
        public InvalidStateException(string msg) : base(msg) { }

        /// <summary>Construct using a format string and parameters.</summary>
        public InvalidStateException(string format, params object[] args) : base(format, args) { }

        /// <summary>Construct using a format string and parameters. Also write to log.</summary>
        public InvalidStateException(Log log, string format, params object[] args) : base(log, format, args) { }

        /// <summary>Construct using a nested exception, format string and parameters.</summary>
        public InvalidStateException(System.Exception eInner, string format, params object[] args) : base(eInner, format, args) { }
    };

    // Developer logic errors.
    /// <summary>
    /// Exception class to catch argument violations.
    /// </summary>
    [Serializable()]
    public class PArgumentException : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a PArgumentException exception.</summary>
        protected PArgumentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// Only localizable messages are accepted, so callers must build a message object rather
        /// than pass a plain string.
        /// </summary>
        public PArgumentException(Pr.MsgL msg) : base(msg) { }
        /// <summary>
        /// Also writes the exception to the given log as it is constructed.
        /// </summary>
        public PArgumentException(Log log, Pr.MsgL msg) : base(log, msg) { }
    };

    /// <summary>A ArgumentException for a String.Empty parameter.</summary>
    [Serializable()]
    public class EmptyStringException : System.ArgumentException
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an EmptyStringException exception.</summary>
        protected EmptyStringException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        // Behaviour should be interpreted as a default constructor (not inherited.)
        public EmptyStringException() { }
    };

    // Attribute usage problem. Developer logic error.
    /// <summary>
    /// Exception class to catch attribute violations.
    /// </summary>
    [Serializable()]
    public class AttributeUsageException : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an AttributeUsageException exception.</summary>
        protected AttributeUsageException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// These mirror the base constructors; a localizable message that is null becomes an empty
        /// message.
        /// </summary>
        public AttributeUsageException() { }
        public AttributeUsageException(string msg) : base(msg) { }
        public AttributeUsageException(string format, params object[] args) : base(format, args) { }
        public AttributeUsageException(Pr.MsgL msg) : base(msg) { }
        /// <summary>
        /// Also writes the exception to the given log as it is constructed.
        /// </summary>
        public AttributeUsageException(Log log, Pr.MsgL msg) : base(log, msg) { }
    };

    // Generic type parameter problem. Developer logic error.
    /// <summary>
    /// Exception class to catch generic type violations.
    /// </summary>
    [Serializable()]
    public class TypeParameterUsageException : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a TypeParameterUsageException exception.</summary>
        protected TypeParameterUsageException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// These mirror the base constructors; a localizable message that is null becomes an empty
        /// message.
        /// </summary>
        public TypeParameterUsageException() { }
        public TypeParameterUsageException(string msg) : base(msg) { }
        public TypeParameterUsageException(string format, params object[] args) : base(format, args) { }
        public TypeParameterUsageException(Pr.MsgL msg) : base(msg) { }
        /// <summary>
        /// Also writes the exception to the given log as it is constructed.
        /// </summary>
        public TypeParameterUsageException(Log log, Pr.MsgL msg) : base(log, msg) { }
    };

    /// <summary>
    /// Exception class to notify user that the expression being compiled contained too many
    /// nested levels.
    /// </summary>
    [Serializable()]
    public class NestingLevelTooDeepException : System.Exception
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a NestingLevelTooDeepException exception.</summary>
        protected NestingLevelTooDeepException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public NestingLevelTooDeepException() { }

        /// <summary>Construct using a message string.</summary>
        public NestingLevelTooDeepException(string msg) : base(msg) { }

        /// <summary>Construct using a format string and parameters.</summary>
        public NestingLevelTooDeepException(string format, params object[] args) : base(string.Format(format, args)) { }

        /// <summary>Construct using a nesting level and max nesting level.</summary>
        public NestingLevelTooDeepException(int level, int maxLevel) : base(Mt.Strings.tryFormat("Nesting level {0} exceededs max. level of {1}", level, maxLevel)) { }
    };

    #endregion

    #region CodeContracts

    /// <summary>
    /// Exception class to catch post conditions.
    /// </summary>
    [Serializable()]
    public class PostConditionFailed : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a PostConditionFailed exception.</summary>
        protected PostConditionFailed(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public PostConditionFailed() { }

        /// <summary>Construct using a message string.</summary>
        public PostConditionFailed(string msg) : base(msg) { }

        /// <summary>Construct using a format string and parameters.</summary>
        public PostConditionFailed(string format, params object[] args) : base(format, args) { }
    }

    /// <summary>
    /// Exception class to catch pre conditions.
    /// </summary>
    [Serializable()]
    public class PreConditionFailed : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a PreConditionFailed exception.</summary>
        protected PreConditionFailed(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public PreConditionFailed() { }

        /// <summary>Construct using a message string.</summary>
        public PreConditionFailed(string msg) : base(msg) { }

        /// <summary>Construct using a format string and parameters.</summary>
        public PreConditionFailed(string format, params object[] args) : base(format, args) { }
    }

    /// <summary>
    /// Exception class to catch invariant violations.
    /// </summary>
    [Serializable()]
    public class InvariantViolated : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an InvariantViolated exception.</summary>
        protected InvariantViolated(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public InvariantViolated() { }

        /// <summary>Construct using a message string.</summary>
        public InvariantViolated(string msg) : base(msg) { }

        /// <summary>Construct using a format string and parameters.</summary>
        public InvariantViolated(string format, params object[] args) : base(format, args) { }
    }
    #endregion

    #region Iterator Exceptions

    /// <summary>
    /// Invalid state exception that describes iterator transition error.
    /// </summary>
    [Serializable()]
    public class IteratorAccessException : InvalidStateException
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an IteratorAccessException exception.</summary>
        protected IteratorAccessException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public IteratorAccessException() { }

        /// <summary>Construct using a message string.</summary>
        public IteratorAccessException(string msg) : base(msg) { }

        /// <summary>Construct using a format string and parameters.</summary>
        public IteratorAccessException(string format, params object[] args) : base(format, args) { }

        /// <summary>Construct using a format string and parameters. Also write to log.</summary>
        public IteratorAccessException(Log log, string format, params object[] args) : base(log, format, args) { }
    }

    /// <summary>
    /// Invalid state exception that describes iterator transition error.
    /// </summary>
    [Serializable()]
    public class IteratorCollectionModifiedException : IteratorAccessException
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an IteratorCollectionModifiedException exception.</summary>
        protected IteratorCollectionModifiedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// Only the parameterless constructor is offered, so every instance carries this same
        /// message.
        /// </summary>
        private const string defaultMessage = "Collection has been modified since the iterator was created.";

        public IteratorCollectionModifiedException() : base(defaultMessage) { }
    }

    /// <summary>
    /// Invalid state exception that describes iterator transition error.
    /// </summary>
    [Serializable()]
    public class IteratorOutOfBoundsException : IteratorAccessException
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing an IteratorOutOfBoundsException exception.</summary>
        protected IteratorOutOfBoundsException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Only the parameterless constructor is offered, so every instance carries this same
        /// message.
        /// </summary>
        private const string defaultMessage = "Iterator position is before first or after last element.";

        public IteratorOutOfBoundsException() : base(defaultMessage) { }
    }


    /// <summary>
    /// Communication protocol exception
    /// </summary>
    [Serializable()]
    public class ProtocolException : InternalError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a ProtocolException exception.</summary>
        protected ProtocolException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default ctor.</summary>
        public ProtocolException() { }

        /// <summary>Construct using a message string.</summary>
        public ProtocolException(string msg) : base(msg) { }

        /// <summary>Construct using a format string and parameters.</summary>
        public ProtocolException(string format, params object[] args) : base(format, args) { }
        /// <summary>
        /// Also writes the exception to the given log as it is constructed.
        /// </summary>
        public ProtocolException(Log log, string format, params object[] args) : base(log, format, args) { }
    }

    #endregion



    #region Content errors -- where things got mucked up in the DB or csv file

    /// <summary>
    /// Exception class to represent malformed file content, e.g., bad DB entry, corrupt flat files, etc.
    /// </summary>
    [Serializable()]
    public class FileContentException : ContentError
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a FileContentException exception.</summary>
        protected FileContentException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Default constructor.</summary>
        public FileContentException() { }

        /// <summary>Construct using a localizable message.</summary>
        public FileContentException(Pr.MsgL msg) : base(msg) { }
        
        /// <summary>Construct using a message string.</summary>
        public FileContentException(string msg) : base(msg) { }

        /// <summary>Construct using a format string and parameters.</summary>
        public FileContentException(string format, params object[] args) : base(format, args) { }

        /// <summary>Construct using a format string and parameters. Also write to log.</summary>
        public FileContentException(Log log, string format, params object[] args) : base(log, format, args) { }

        /// <summary>Construct using a message string and nested exception.</summary>
        public FileContentException(string msg, System.Exception inner) : base(msg, inner) { }

        /// <summary>Construct using a nested exception, format string and parameters.</summary>
        public FileContentException(System.Exception inner, string format, params object[] args) : base(inner, format, args) { }

    };
    #endregion

    /// <summary>
    /// Exception class to propogate an inner exception and top-level user message.
    /// </summary>
    [Serializable()]
    public class PropagatedException : System.Exception
    {
        /// <summary>This constructor is called by the .NET framework 
        /// when deserializing a PropagatedException exception.</summary>
        protected PropagatedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// The outer message is formatted through the tolerant formatter, while the original
        /// exception is kept as the inner exception.
        /// </summary>
        public PropagatedException(System.Exception innerException, string format, params object[] args) : base(Mt.Strings.tryFormat(format,args),innerException) { }
        /// <summary>
        /// Without a message the outer exception carries fixed text, so the useful detail is in the
        /// inner exception.
        /// </summary>
        public PropagatedException(System.Exception innerException) : base("Propagated Exception", innerException) { }
    }
}
