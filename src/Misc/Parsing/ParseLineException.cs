/*
 * Defines specific parse errors, each passing the file name, line text, line number and position
 * to the base ParseLineException. Each one overrides Message to wrap a fixed description through
 * the base getLineMsg. UndefinedName also puts the offending name, in quotes, into its text.
 */
namespace Misc.Parsing
{
    public class UndefinedName : ParseLineException
    {
        /// <summary>
        /// The name that failed to resolve. It is stored as given and only read by Message.
        /// </summary>
        string name;
        public UndefinedName(string fileName, string lineVal, int lineNum, int pos, string name)
            : base(fileName, lineVal, lineNum, pos)
        {
            this.name = name;
        }
        public override string Message
        {
            get
            {
                // For a name x, the text passed to getLineMsg is "Found undefined name 'x'".
                // getLineMsg then adds the line details held by the base.
                return getLineMsg(string.Format("Found undefined name '{0}'", name));
            }
        }
    }
    public class ElseWithoutIf : ParseLineException
    {
        public ElseWithoutIf(string fileName, string lineVal, int lineNum, int pos)
            : base(fileName, lineVal, lineNum, pos)
        {
        }
        public override string Message
        {
            get
            {
                return getLineMsg("Else without if");
            }
        }
    }
    public class EndifWithoutIf : ParseLineException
    {
        public EndifWithoutIf(string fileName, string lineVal, int lineNum, int pos)
            : base(fileName, lineVal, lineNum, pos)
        {
        }
        public override string Message
        {
            get
            {
                return getLineMsg("Endif without if");
            }
        }
    }
    public class UnsupportedNestedIf : ParseLineException
    {
        public UnsupportedNestedIf(string fileName, string lineVal, int lineNum, int pos)
            : base(fileName, lineVal, lineNum, pos)
        {
        }
        public override string Message
        {
            get
            {
                // Raised for an if that opens inside another if, since only one level of if is
                // handled.
                return getLineMsg("Nested if is not supported. Found nested if");
            }
        }
    }
    public class ExpectedExpression : ParseLineException
    {
        public ExpectedExpression(string fileName, string lineVal, int lineNum, int pos)
            : base(fileName, lineVal, lineNum, pos)
        {
        }
        public override string Message
        {
            get
            {
                return getLineMsg("Expected expression");
            }
        }
    }
}
