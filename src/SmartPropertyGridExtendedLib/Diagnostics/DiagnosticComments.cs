/*
 * Writes a readable text dump of one SmartPropertyGrid property to a TextWriter. InfoWriter holds
 * the target writer and a base indent, and the parameterless constructor writes into a new
 * StringWriter whose text can be read back through Writer. writePropertyInfo prints a category row
 * as a single line. For a value row it prints, in this order, its attributes, name, tag details,
 * validator, instance info, id and containment path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;
using Misc;
using Misc.Reflection;
using Misc.Diagnostics;
using Misc.Collections.Generic;
using VisualHint.SmartPropertyGrid;

namespace SmartPropertyGridExtendedLib.Diagnostics
{
    class DiagnosticComments
    {
        public class InfoWriter
        {
            readonly TextWriter wr;
            readonly string baseIndent;

            public TextWriter Writer
            {
                get { return wr; }
            }

            public InfoWriter(string baseIndent, TextWriter wr)
            {
                this.wr = wr;
                this.baseIndent = baseIndent;
            }

            public InfoWriter(TextWriter wr)
                : this("", wr)
            {
            }
            public InfoWriter()
                : this("", new StringWriter())
            {
            }

            /// <summary>
            /// show info of one property item
            /// </summary>
            /// <param name="level"></param>
            /// <param name="prop"></param>
            public void writePropertyInfo(int level, VisualHint.SmartPropertyGrid.Property prop)
            {
                // Each nesting level adds four spaces after the base indent: with a base indent of
                // two spaces and level 2, the prefix is 10 spaces.
                string indent = baseIndent + new string(' ', level * 4);

                // A property with no Value is written as a category: a name line followed by a
                // blank line.
                if (prop.Value == null)
                {
                    // categories to worry about..
                    string topInfoStr = string.Format("{0}({1}) [Category]", indent, prop.DisplayName);

                    wr.WriteLine(topInfoStr);
                    wr.WriteLine();
                }
                else
                {


                    wr.WriteLine("{0}Property attributes:", indent);
                    List<Attribute> attrs = PropertyGrid.Helpers.getAttributes(prop.Value);
                    TypeTracing.showAttributes(indent, attrs, wr, LookAndFeel.showAttribute);

                    // Instance attributes come from the TypeDescriptor of the current value; a
                    // null value gives an empty list.
                    object instanceValue = prop.Value.GetValue();
                    attrs = instanceValue != null ? TypeDescriptor.GetAttributes(instanceValue).ToList<Attribute>() : new List<Attribute>();
                    wr.WriteLine("{0}Instance attributes:", indent);
                    TypeTracing.showAttributes(indent, attrs, wr, LookAndFeel.showAttribute);

                    string topInfoStr = string.Format("{0}({1})", indent, prop.DisplayName);

                    wr.WriteLine(topInfoStr);
                    wr.WriteLine();

                    PropertyGrid.TagInfo tinfo = prop.Tag as PropertyGrid.TagInfo;

                    if (tinfo != null)
                    {
                        tinfo.show(indent, wr, LookAndFeel.showAttribute);
                    }

                    if (prop.Value.Validator != null)
                    {
                        topInfoStr = string.Format("{0} validator: {1}", indent,
                            Reflection.Name.get(prop.Value.Validator.GetType(), Reflection.Name.Mode.FullName));
                        // Only min/max validators add their bounds to the line; any other
                        // validator prints its full type name alone.
                        PropertyValidatorMinMax vmm = prop.Value.Validator as PropertyValidatorMinMax;
                        if (vmm != null)
                        {
                            topInfoStr += string.Format(" min: {0}, max: {1}", vmm.Min, vmm.Max);
                        }
                        wr.WriteLine(topInfoStr);
                    }

                    wr.WriteLine("{0}instance info: {1}", indent, InstanceInfo.get(prop.Value.GetValue()));

                    wr.WriteLine("{0}property id: {1}", indent, prop.Id);
                    if  (tinfo != null)
                    {
                        PropertyTree.Node node = tinfo.Node;
                        // The containment path is written only when the tag's node carries
                        // containment inheritance information.
                        if (node.ContainmentInheritance != null)
                        {
                            PropertyTree.Node.ContainmentInheritanceInfo ci = node.ContainmentInheritance;
                            ci.getPath(wr);
                            wr.WriteLine();
                        }
                    }
                }
            }
        }
    }
}
