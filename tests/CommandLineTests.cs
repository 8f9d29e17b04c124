/*
 * Checks how CommandLineOptions parses an argument list. A test subclass declares the recognised
 * options, the required one, the flags and which option may repeat, and exposes the protected
 * getters so each test can read back what ProcessArgumentList stored. Good input must fill values
 * and flags whatever its letter case. Each kind of bad input must give its own error code and a
 * message. A repeatable option keeps its distinct values, and a second parse starts from empty
 * state.
 */
using System.Collections.Generic;
using Misc.CommandLine;
using Xunit;

namespace Intellispec.Tests
{
    // The command line of the programs: options /name:value and flags --flag, through
    // CommandLineOptions as each program's Options class uses it.
    public class CommandLineTests
    {
        /// <summary>
        /// The sets use mixed case while some test arguments are lower case, so the tests need
        /// matching to ignore case.
        /// </summary>
        class Options : CommandLineOptions
        {
            protected override HashSet<string> _RecognizedOptions
            {
                get { return new HashSet<string> { "/LaneID:", "/Language:", "/Folder:" }; }
            }
            protected override HashSet<string> _RequiredOptions
            {
                get { return new HashSet<string> { "/LaneID:" }; }
            }
            protected override HashSet<string> _RecognizedFlags
            {
                get { return new HashSet<string> { "--Manual" }; }
            }
            /// <summary>
            /// Compared with a lower-case key: /Folder: only passes as repeatable in the test below
            /// if the key reaches this method lower-cased.
            /// </summary>
            protected override bool AllowMultiple(string sOptionKey) { return sOptionKey == "/folder:"; }

            /// <summary>
            /// Public wrappers, so the tests can call the protected getters with fixed defaults.
            /// </summary>
            public string Value(string key) { return GetOptionValue(key, null); }
            public int IntValue(string key) { return GetOptionIntValue(key, -1); }
            public List<string> Values(string key) { return GetMultiOptionValues(key); }
            public bool Flag(string key) { return GetFlag(key); }
        }

        [Fact]
        public void GoodArguments_AreParsedIntoOptionsAndFlags()
        {
            var options = new Options();
            CommandLineResult result = options.ProcessArgumentList(new[] { "/LaneID:3", "/language:de-DE", "--manual" });

            Assert.True(result._IsOK, result._ErrorMessage);
            Assert.Equal(3, options.IntValue("/LaneID:"));
            Assert.Equal("de-DE", options.Value("/Language:"));
            Assert.True(options.Flag("--Manual"));
        }

        /// <summary>
        /// Each case breaks one rule in otherwise valid input. The last case shows that giving a
        /// non-repeatable option twice is an error, not a replacement of the first value.
        /// </summary>
        [Theory]
        [InlineData(2, new[] { "/LaneID:1", "/Lanes:4" })]          // unrecognized option
        [InlineData(20, new[] { "/LaneID:1", "--fast" })]            // unrecognized flag
        [InlineData(30, new[] { "/LaneID:1", "extra" })]             // positional parameter
        [InlineData(8, new[] { "/Language:en-US" })]                 // required option missing
        [InlineData(1, new[] { "/LaneID:1", "/LaneID:2" })]          // one option, two values
        public void BadArguments_GiveAnErrorWithItsCode(int code, string[] args)
        {
            CommandLineResult result = new Options().ProcessArgumentList(args);

            Assert.True(result._IsError);
            Assert.Equal(code, result._ErrorCode);
            Assert.False(string.IsNullOrEmpty(result._ErrorMessage));
        }

        [Fact]
        public void OptionAllowingSeveralValues_KeepsEachDistinctValue()
        {
            var options = new Options();
            CommandLineResult result = options.ProcessArgumentList(
                new[] { "/LaneID:1", "/Folder:a", "/Folder:b", "/Folder:a", "/Folder:c" });

            Assert.True(result._IsOK, result._ErrorMessage);
            // The second "a" is dropped and the order of first appearance is kept: a, b, c.
            Assert.Equal(new[] { "a", "b", "c" }, options.Values("/Folder:"));
        }

        [Fact]
        public void ParsingAgain_ForgetsTheFlagsOfTheEarlierArguments()
        {
            var options = new Options();
            options.ProcessArgumentList(new[] { "/LaneID:1", "--Manual" });
            // This list has no --Manual, so the flag must read false: nothing from the first call
            // may carry over, while /LaneID: takes the new value 2.
            options.ProcessArgumentList(new[] { "/LaneID:2" });

            Assert.False(options.Flag("--Manual"));
            Assert.Equal(2, options.IntValue("/LaneID:"));
        }
    }
}
