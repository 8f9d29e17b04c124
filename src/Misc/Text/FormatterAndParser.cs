/*
 * Formats and parses System.Drawing.Size values as two-element integer arrays through ArrayIO.
 * FindTryParser returns the Size parse delegate for Size and null for any other type. Format
 * records a message and returns an empty string for null or non-Size items. TryParse accepts only
 * text that parses as exactly two ints.
 */
using System;
using System.Drawing;
using System.Text;
using Misc.Collections;
using Misc.Math;
using Misc.Text;
using static Misc.Text.Parsing;
using Misc.TypeManipulation;
using Selmerix.Localization;

namespace Misc.Text
{
	public static class FormatterAndParser
	{
        public static Parsing.TryParser FindTryParser(Type t)
        {
            if (t == typeof(System.Drawing.Size))
                return FormatterAndParser.Size.TryParse;

            return null;
        }

        public static class Size
        {
            public static string Format(string indent, StringBuilder sb, object item, object optional_arg, Message.Recorder msgs)
            {
                if (item == null)
                {
                    msgs.add(Msg.L("Passed object is null"));
                    return "";
                }

                if (!(item is System.Drawing.Size))
                {
                    msgs.add( Msg.L("Passed item is of type {0}; expected type {1}", item.GetType(), typeof(FormatterAndParser.Size)));
                    return "";
                }

                System.Drawing.Size sz = (System.Drawing.Size)item;
                // Width comes first and Height second, and TryParse reads them back in the same
                // order.
                int[] arr = new int[] {sz.Width, sz.Height};

                return Misc.Arrays.ArrayIO.format(indent, arr);
            }

            public static bool TryParse(string s, out object o)
            {
                Message.Recorder msgs = new Message.Recorder();
                int pLastPlus;
                object item;
                bool success = Misc.Arrays.ArrayIO.tryParse(s, 0, s.Length, typeof(int[]), out item, out pLastPlus, msgs);
                int[] arr = null;
                if (success)
                {
                    arr = item as int[];
                    // Parsing fails unless there are exactly two elements, so one or three ints
                    // fail. On failure o is still set to an empty Size, as the out parameter
                    // requires.
                    if (arr == null || arr.Length != 2)
                        success = false;
                }

                if (!success)
                {
                    o = new System.Drawing.Size();
                    return false;
                }
 
                o = new System.Drawing.Size(arr[0], arr[1]);
                return true;
            }

            public static Formatter2 Fmt = Format;
        }
	} // public static class FormatterAndParser
} // namespace Misc.Text
