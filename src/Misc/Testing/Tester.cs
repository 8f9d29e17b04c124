/*
 * Keeps a static registry of test delegates keyed by a type and a name. It runs them in dictionary
 * enumeration order, passing each test the same message list and appending a localized outcome
 * line after it. runTests catches an exception per test, shows its full info in a message box,
 * records its type and message, counts a failure and continues; runTests_dontCatch lets the first
 * exception escape. Both append a summary and return the failure count, and the parameterless
 * overloads show the resulting list in a localized message box.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Misc.Exceptions;
using Misc.Reflection;

using Selmerix.Localization;
using static Selmerix.Localization.Localized;

using Msg = Selmerix.Localization.Msg;



namespace Misc.Testing
{
    public static class Tester
    {
        public delegate Boolean Test(Msg.MsgList results);

        /// <summary>
        /// Only GetHashCode is overridden, so equality stays the reference equality inherited from
        /// object. Registering the same type and name twice therefore adds two entries rather than
        /// throwing.
        /// </summary>
        class Key
        {
            readonly Type type;
            readonly String name;

            public Key(Type type, String name)
            {
                this.type = type;
                this.name = name;
            }
            public Type Type
            {
                get { return type;}
            }
            public String Name
            {
                get { return name; }
            }

            public override int GetHashCode()
            {
                // Hashing reads type.FullName, so registering with a null type throws inside Add.
                return (type.FullName + name).GetHashCode();
            }
        }

        static Dictionary<Key, Test> tests = new Dictionary<Key, Test>();

        public static void registerTest(Type type, String name, Test test)
        {
            tests.Add(new Key(type, name), test);
        }
        /// <summary>
        /// No exception handling: a throwing test ends the run, and the caller gets the exception
        /// instead of the counts. Success lines are always reported.
        /// </summary>
        public static Int32 runTests_dontCatch(out Msg.MsgList results)
        {
            results = new Msg.MsgList();
            Int32 numFails = 0,
                  numSuccesses = 0;
            foreach (KeyValuePair<Key, Test> kvp in tests)
            {
                Test test = kvp.Value;

                if (!test(results))
                {
                    results.add(Msg.L("@Type {0}: the test {1} failed",
                        Arg.Prg(Misc.Reflection.Reflection.Name.get(kvp.Key.Type)), Arg.Prg(kvp.Key.Name)));
                    numFails++;
                }
                else
                {
                    results.add(Msg.L("@Type {0}: the test {1} succeeded",
                        Arg.Prg(Misc.Reflection.Reflection.Name.get(kvp.Key.Type)), Arg.Prg(kvp.Key.Name)));
                    numSuccesses++;
                }
            }

            if (numFails == 0)
                results.add(Msg.L("@All tests succeeeded"));
            else
                results.add(Msg.L("@Some tests failed"));
            return numFails;
        }
        /// <summary>
        /// showFailedOnly suppresses success lines and the all-succeeded summary; failure lines and
        /// the failure summary are always added.
        /// </summary>
        public static Int32 runTests(out Msg.MsgList results, Boolean showFailedOnly)
        {
            results = new Msg.MsgList();
            Int32 numFails = 0,
                  numSuccesses = 0;
            foreach (KeyValuePair<Key, Test> kvp in tests)
            {
                try
                {
                    Test test = kvp.Value;

                    if (!test(results))
                    {
                        results.add(Msg.L("@Type {0}: the test {1} failed",
                            Arg.Prg(Misc.Reflection.Reflection.Name.get(kvp.Key.Type)), Arg.Prg(kvp.Key.Name)));
                        numFails++;
                    }
                    else
                    {
                        if (!showFailedOnly)
                            results.add(Msg.L("@Type {0}: the test {1} succeeded",
                                Arg.Prg(Misc.Reflection.Reflection.Name.get(kvp.Key.Type)), Arg.Prg(kvp.Key.Name)));
                        numSuccesses++;
                    }
                }
                catch (Exception exc)
                {
                    // Blocks on a modal message box for each throwing test before the run
                    // continues.
                    System.Windows.Forms.MessageBox.Show(ExceptionTracker.getFullInfo(exc));
                    results.add(Msg.L("@Type {0}: the test {1} throw an exception of type {2}",
                        Arg.Prg(Misc.Reflection.Reflection.Name.get(kvp.Key.Type)), Arg.Prg(kvp.Key.Name), Arg.Prg(exc.GetType().Name)));
                    results.add(1, Msg.L("@Message: {0}", Arg.Prg(exc.Message)));
                    numFails++;
                }
            }

            if (numFails == 0)
            {
                if (!showFailedOnly)
                    results.add(Msg.L("@All tests succeeded"));
            }
            else
                results.add(Msg.L("@Some tests failed"));
            return numFails;
        }
        public static void runTests()
        {
            Msg.MsgList results;
            // The failure count is discarded; only the message list, limited to failures, is
            // shown.
            Tester.runTests(out results, true);
            Selmerix.Localization.Localized.MessageBox.Show(results);
        }
        public static void runTests_dontCatch()
        {
            Msg.MsgList results;
            // Reports every outcome, but the list is shown only if no test threw.
            Tester.runTests_dontCatch(out results);
            Selmerix.Localization.Localized.MessageBox.Show(results);
        }

    }
}
