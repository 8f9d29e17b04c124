/*
 * Round-trips objects through PSerialization's Document. Fields marked PSerializable are written
 * into a named section of an XML document, saved, loaded and read back, and the tests compare the
 * result field by field. The nested classes cover the cases: nested and derived objects, lists,
 * arrays, enums and colors in Station, a type written as one text with fallback defaults in
 * Tolerance and Limits, and a selectable list in Seeds. Messages go to a Recorder, whose
 * MessageAdded and NonRecoverableErrorAdded flags show whether reading or writing reported
 * anything.
 */
using System.Collections.Generic;
using System.IO;
using PSerialization.Attributes;
using PSerialization.FileElements;
using Xunit;
using Recorder = Misc.Text.Message.Recorder;

namespace Intellispec.Tests
{
    // Objects marked with the serializer's attributes go to an XML file and back through
    // PSerialization.FileElements.Document, as the programs save their settings.
    public class DocumentTests
    {
        /// <summary>
        /// Count is written under its own name and the private m_label under "Label". NotMarked has
        /// no attribute, so it is skipped and comes back as 0.
        /// </summary>
        public class Part
        {
            [PSerializable] public int Count;
            [PSerializable, PSerializedAs("Label")] private string m_label;
            public int NotMarked;

            public string Label { get { return m_label; } set { m_label = value; } }
        }

        /// <summary>
        /// A SpecialPart stored in a field of type Part keeps its Weight, so the written form must
        /// record the runtime type.
        /// </summary>
        public class SpecialPart : Part
        {
            [PSerializable] public double Weight;
        }

        public class Station
        {
            [PSerializable] public double Ratio = 0.5;
            [PSerializable] public Part Main = new Part();
            [PSerializable] public Part Other;
            [PSerializable, PSerializedAs("Parts")] public List<Part> m_parts = new List<Part>();
            /// <summary>
            /// The array is 2 by 3, and the test checks both an element and the column count after
            /// reading.
            /// </summary>
            [PSerializable] public int[,] Grid = new int[2, 3];
            [PSerializable] public System.DayOfWeek Day;
            [PSerializable] public System.Drawing.Color Tint = System.Drawing.Color.Empty;
            /// <summary>
            /// Note defaults to "default", but the test writes null and expects null back, so a
            /// null value is written rather than skipped.
            /// </summary>
            [PSerializable] public string Note = "default";
        }

        // Written as one text; a text that does not parse falls back to a default.
        public class Tolerance
        {
            public decimal Value;

            public Tolerance(decimal value) { Value = value; }

            /// <summary>
            /// Uses the invariant culture, so 1.5m becomes "1.5mm" whatever the machine's locale.
            /// </summary>
            public override string ToString()
            {
                return Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "mm";
            }

            /// <summary>
            /// Requires the "mm" suffix and an invariant-culture number before it: "2.5mm" gives
            /// 2.5, while "bad" and "worse" fail on the suffix and leave t null.
            /// </summary>
            public static bool TryParse(string s, out Tolerance t)
            {
                t = null;
                decimal d;
                if (!s.EndsWith("mm") || !decimal.TryParse(s.Substring(0, s.Length - 2),
                        System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d))
                    return false;
                t = new Tolerance(d);
                return true;
            }

            /// <summary>
            /// This private static method is the type's fallback when a text does not parse, and it
            /// gives 0.
            /// </summary>
            [ProvidesDefaultValueOnError]
            private static Tolerance Zero() { return new Tolerance(0); }
        }

        public class Limits
        {
            /// <summary>
            /// Inner names the instance method Current as its own fallback, which takes precedence
            /// over the type's Zero and gives 42.
            /// </summary>
            [PSerializable, DefaultValueOnErrorProvidedBy("Current")] public Tolerance Inner = new Tolerance(1);
            [PSerializable] public Tolerance Outer = new Tolerance(2);
            /// <summary>
            /// NoWrite leaves OldCount out of the file, but a file that still holds it is read.
            /// </summary>
            [PSerializable(NoWrite = true)] public int OldCount;

            private Tolerance Current() { return new Tolerance(42); }
        }

        public class Seeds
        {
            [PSerializable] public Misc.Collections.SelectableList<string> List = new Misc.Collections.SelectableList<string>();
        }

        static Document.Section SectionOf(Document document)
        {
            // Used on both new and loaded documents; on a loaded one it returns the existing "Lane
            // 1" section with its content.
            return document.declareSectionType("Settings").declareSection(new Document.SectionLabel.Name("Lane 1"));
        }

        [Fact]
        public void AMarkedObjectWithNestedObjectsAndAListComesBackEqual()
        {
            var station = new Station { Ratio = 1.25, Day = System.DayOfWeek.Friday, Note = null,
                                        Tint = System.Drawing.Color.FromArgb(10, 20, 30) };
            station.Main.Count = 3;
            // "a<b" contains a character that XML must escape, and it must come back unchanged.
            station.Main.Label = "a<b";
            station.Main.NotMarked = 8;
            station.Other = new SpecialPart { Count = 4, Weight = 0.1 };
            station.m_parts.Add(new Part { Count = 1, Label = "x" });
            station.m_parts.Add(new Part { Count = 2 });
            station.Grid[1, 2] = 9;

            string path = Path.Combine(Run.TempFolder(), "station.xml");
            var msgs = new Recorder();
            Document document = Document.declare(msgs);
            SectionOf(document).serialize(station, typeof(Station), "Station", msgs);
            document.save(path, msgs);
            // No message at all may be recorded while serializing and saving.
            Assert.False(msgs.MessageAdded);
            Assert.Contains("<Parts>", File.ReadAllText(path));

            object read = null;
            Document loaded = Document.load(path, msgs);
            // The loaded document must list exactly one label, "Lane 1", under the "Settings"
            // section type.
            Assert.Equal(new[] { "Lane 1" }, loaded.getSectionType("Settings").getLabels().ConvertAll(l => l.ToString()));
            SectionOf(loaded).deserialize(ref read, typeof(Station), "Station", msgs);
            Assert.False(msgs.MessageAdded);

            var back = (Station)read;
            Assert.Equal(1.25, back.Ratio);
            Assert.Equal(System.DayOfWeek.Friday, back.Day);
            Assert.Equal(System.Drawing.Color.FromArgb(10, 20, 30), back.Tint);
            Assert.Null(back.Note);
            Assert.Equal(3, back.Main.Count);
            Assert.Equal("a<b", back.Main.Label);
            Assert.Equal(0, back.Main.NotMarked);
            Assert.Equal(0.1, Assert.IsType<SpecialPart>(back.Other).Weight);
            Assert.Equal(new[] { 1, 2 }, back.m_parts.ConvertAll(p => p.Count));
            Assert.Equal(new[] { "x", null }, back.m_parts.ConvertAll(p => p.Label));
            // GetLength(1) checks that the array kept its 3 columns, not only its values.
            Assert.Equal(3, back.Grid.GetLength(1));
            Assert.Equal(9, back.Grid[1, 2]);
        }

        // A list written as the object itself keeps its items.
        [Fact]
        public void AListWrittenAsTheObjectItselfComesBackWithItsItems()
        {
            var msgs = new Recorder();
            Document document = Document.declare(msgs);
            // The list is the root object here rather than a member of one.
            SectionOf(document).serialize(new List<int> { 4, 5 }, typeof(List<int>), "Counts", msgs);
            object read = null;
            SectionOf(document).deserialize(ref read, typeof(List<int>), "Counts", msgs);
            Assert.False(msgs.MessageAdded);
            Assert.Equal(new[] { 4, 5 }, (List<int>)read);
        }

        [Fact]
        public void AListReadBackKeepsItsChoiceThoughTheFileHoldsItBeforeTheItems()
        {
            string path = Path.Combine(Run.TempFolder(), "seeds.xml");
            var msgs = new Recorder();
            var seeds = new Seeds();
            seeds.List.AddRange(new[] { "seed2.bmp", "seed1.bmp" });
            seeds.List._SelectedIndex = 1;
            Document.SimpleWrite(seeds, path, msgs);
            string text = File.ReadAllText(path);
            // The selected index is written before the items, so reading must apply it only after
            // the items are in.
            Assert.True(text.IndexOf("<_SelectedIndex>1<") < text.IndexOf("<Items>"));   // as files were always written

            object read = new Seeds();
            Document.SimpleReadOrWriteDefault(ref read, path, msgs);
            // Index 1 in the written order refers to "seed1.bmp".
            Assert.Equal("seed1.bmp", ((Seeds)read).List._SelectedItem);
            Assert.False(msgs.MessageAdded);
        }

        [Fact]
        public void AValueThatFailsToReadTakesTheDefaultItsAttributesName()
        {
            string path = Path.Combine(Run.TempFolder(), "limits.xml");
            var msgs = new Recorder();
            Document.SimpleWrite(new Limits { Inner = new Tolerance(1.5m), Outer = new Tolerance(2.5m) }, path, msgs);
            // Both tolerance texts are replaced with ones that fail TryParse.
            File.WriteAllText(path, File.ReadAllText(path).Replace("1.5mm", "bad").Replace("2.5mm", "worse"));

            object read = new Limits();
            Document.SimpleReadOrWriteDefault(ref read, path, msgs);
            var limits = (Limits)read;
            Assert.Equal(42, limits.Inner.Value);   // the member's DefaultValueOnErrorProvidedBy method
            Assert.Equal(0, limits.Outer.Value);    // its type's ProvidesDefaultValueOnError method
            // Both failures are reported, but only as recoverable messages.
            Assert.True(msgs.MessageAdded);
            Assert.False(msgs.NonRecoverableErrorAdded);
        }

        [Fact]
        public void AFileOfAnOlderFormLoadsAndIsMarkedConverted()
        {
            string path = Path.Combine(Run.TempFolder(), "old.xml");
            var msgs = new Recorder();
            Document document = Document.declare(msgs);
            SectionOf(document).serialize(new Limits { OldCount = 5 }, typeof(Limits), "Limits", msgs);
            document.save(path, msgs);
            Assert.DoesNotContain("OldCount", File.ReadAllText(path));   // no longer written
            // Inserts the element by hand, so the file holds a member that is no longer written.
            File.WriteAllText(path, File.ReadAllText(path).Replace("</Limits>", "<OldCount>5</OldCount></Limits>"));

            object read = null;
            Document.Section section = SectionOf(Document.load(path, msgs));
            section.deserialize(ref read, typeof(Limits), "Limits", msgs);
            Assert.Equal(5, ((Limits)read).OldCount);
            // ContentConverted is set because the section read content that the current form no
            // longer writes.
            Assert.True(section.ContentConverted);
        }

        [Fact]
        public void AMalformedFileIsANonRecoverableError()
        {
            string path = Path.Combine(Run.TempFolder(), "bad.xml");
            var msgs = new Recorder();
            Document.SimpleWrite(new Limits(), path, msgs);
            // The mismatched closing tag makes the XML malformed.
            File.WriteAllText(path, File.ReadAllText(path).Replace("</Outer>", "</Inner>"));

            Document document = Document.load(path, msgs);
            Assert.True(msgs.NonRecoverableErrorAdded);
            // Loading fails as a whole, so the section type that SimpleWrite used is not found.
            Assert.Null(document.getSectionType("Default"));
        }
    }
}
