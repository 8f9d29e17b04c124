/*
 * Buffers all written text into one pending line. On any WriteLine it passes the completed line to
 * the echo delegate, if one is set, and then writes it with WriteLine to the wrapped TextWriter.
 * Flush instead sends a partial line to the wrapped writer with no line break and no echo, then
 * flushes that writer. The parameterless and delegate-only constructors wrap a new StringWriter,
 * whose text can be read back through Writer, and Encoding is taken from the wrapped writer.
 */
using System.Text;
using System.IO;

namespace Misc.File {
    public class EchoWriter : TextWriter {
        public delegate void LineEcho(string line);
        private readonly LineEcho echo;
        private readonly TextWriter wr;
        /// <summary>
        /// Holds the text written since the last WriteLine or Flush; completed lines are never kept
        /// here.
        /// </summary>
        private readonly StringBuilder currentLine = new StringBuilder();
        public TextWriter Writer { get { return wr; } }
        /// <summary>
        /// Leaves echo null, so completed lines go only to the StringWriter.
        /// </summary>
        public EchoWriter() {
            this.wr = new StringWriter();
        }
        public EchoWriter(LineEcho echo)
            : this() {
            this.echo = echo;
        }
        /// <summary>
        /// Sets echo to defaultEcho, whose body is empty, so lines reach only baseWriter.
        /// </summary>
        public EchoWriter(TextWriter baseWriter) {
            this.wr = baseWriter;
            this.echo = new LineEcho(this.defaultEcho);
        }
        public EchoWriter(TextWriter baseWriter, LineEcho echo) {
            this.wr = baseWriter;
            this.echo = echo;
        }
        private void defaultEcho(string line) { }

        #region - overrides -

        public override void Write(bool value) {
            currentLine.Append(value);
        }

        public override void Write(char value) {
            currentLine.Append(value);
        }

        public override void Write(char[] buffer) {
            currentLine.Append(buffer);
        }

        /// <summary>
        /// Takes count characters starting at index; StringBuilder throws if that range falls
        /// outside buffer.
        /// </summary>
        public override void Write(char[] buffer, int index, int count) {
            currentLine.Append(buffer, index, count);
        }

        public override void Write(decimal value) {
            currentLine.Append(value);
        }

        public override void Write(double value) {
            currentLine.Append(value);
        }

        public override void Write(float value) {
            currentLine.Append(value);
        }

        public override void Write(int value) {
            currentLine.Append(value);
        }

        public override void Write(long value) {
            currentLine.Append(value);
        }

        public override void Write(object value) {
            currentLine.Append(value);
        }

        /// <summary>
        /// Formatting goes through StringBuilder.AppendFormat, so it uses the current culture, not
        /// this writer's FormatProvider.
        /// </summary>
        public override void Write(string format, object arg0) {
            currentLine.AppendFormat(format, arg0);
        }

        public override void Write(string format, object arg0, object arg1) {
            currentLine.AppendFormat(format, arg0, arg1);
        }

        public override void Write(string format, object arg0, object arg1, object arg2) {
            currentLine.AppendFormat(format, arg0, arg1, arg2);
        }

        public override void Write(string format, params object[] arg) {
            currentLine.AppendFormat(format, arg);
        }

        public override void Write(string value) {
            currentLine.Append(value);
        }

        public override void Write(uint value) {
            currentLine.Append(value);
        }

        public override void Write(ulong value) {
            currentLine.Append(value);
        }

        /// <summary>
        /// The buffer is cleared before echoing, so if the echo delegate throws, the line is
        /// dropped and never reaches the wrapped writer. Otherwise the echo sees the line first,
        /// and the line break written is the wrapped writer's NewLine, not this writer's.
        /// </summary>
        private void closeLine() {
            string line = currentLine.ToString();
            currentLine.Length = 0;
            if (echo != null) {
                echo(line);
            }
            wr.WriteLine(line);
        }
        /// <summary>
        /// A partial line is not echoed here, and the next WriteLine echoes only the text written
        /// after this call. For example, Write("ab"), Flush(), WriteLine("cd") puts "abcd" on one
        /// line of the wrapped writer but echoes just "cd".
        /// </summary>
        public override void Flush() {
            wr.Write(currentLine.ToString());
            currentLine.Length = 0;
            wr.Flush();
        }
        /// <summary>
        /// Closes the pending line even when it is empty, so an echo delegate can receive an empty
        /// string.
        /// </summary>
        public override void WriteLine() {
            closeLine();
        }

        public override void WriteLine(bool value) {
            Write(value);
            closeLine();
        }

        public override void WriteLine(char value) {
            Write(value);
            closeLine();
        }

        public override void WriteLine(char[] buffer) {
            currentLine.Append(buffer);
            closeLine();
        }

        public override void WriteLine(char[] buffer, int index, int count) {
            currentLine.Append(buffer, index, count);
            closeLine();
        }

        public override void WriteLine(decimal value) {
            Write(value);
            closeLine();
        }

        public override void WriteLine(double value) {
            Write(value);
            closeLine();
        }

        public override void WriteLine(float value) {
            Write(value);
            closeLine();
        }

        public override void WriteLine(int value) {
            Write(value);
            closeLine();
        }

        public override void WriteLine(long value) {
            Write(value);
            closeLine();
        }

        public override void WriteLine(object value) {
            Write(value);
            closeLine();
        }

        public override void WriteLine(string format, object arg0) {
            Write(format, arg0);
            closeLine();
        }

        public override void WriteLine(string format, object arg0, object arg1) {
            Write(format, arg0, arg1);
            closeLine();
        }

        public override void WriteLine(string format, object arg0, object arg1, object arg2) {
            Write(format, arg0, arg1, arg2);
            closeLine();
        }

        public override void WriteLine(string format, params object[] arg) {
            Write(format, arg);
            closeLine();
        }

        public override void WriteLine(string value) {
            Write(value);
            closeLine();
        }

        public override void WriteLine(uint value) {
            Write(value);
            closeLine();
        }

        public override void WriteLine(ulong value) {
            Write(value);
            closeLine();
        }
        public override Encoding Encoding { get { return this.wr.Encoding; } }
        #endregion - overrides -
    }
}
