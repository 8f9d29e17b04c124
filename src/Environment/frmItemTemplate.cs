/*
 * Collects the definition of a new item (group, type, default value, name and description) and
 * turns it into a C# source file that is added to a project. The constructor loads the system's
 * groups and the supported item types; selecting a type swaps which default-value editor is shown,
 * and each input's change handler sets one of three validity flags that CheckValidEntry combines
 * to enable the Create button. On Create, a '$'-delimited template is filled in through string
 * replacement, with help from the selected ItemTypeInfo, split into lines, confirmed by the user
 * through a summary box, and passed to AddItemToSolution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Environment;

namespace Environment
{
   using static global::Environment.Environment;
   /// <summary>Class used to prompt the user for information about a description of an Item.</summary>
   public partial class frmItemTemplate : Form
   {
      /// <summary>
      /// Its Children are the selectable groups, and its ShortName fills #SystemName# in the
      /// generated class.
      /// </summary>
      Environment.System m_currentSystem = SeriesV.TheInstance;
      /// <summary>
      /// Kept in step with cmbGroup's items, so cmbGroup.SelectedIndex indexes straight into this
      /// list.
      /// </summary>
      List<NonRootNode> m_groups = new List<NonRootNode>();
      /// <summary>
      /// Children of the selected group, refreshed on each group change and used only for the
      /// duplicate-name check.
      /// </summary>
      List<NonRootNode> m_items = new List<NonRootNode>();
      /// <summary>
      /// Kept in step with cmbItemType's items; a selected index maps to a type name here, and that
      /// name is the key into m_itemTypeInfo.
      /// </summary>
      List<string> m_itemTypes = new List<string>();
      Dictionary<string, ItemTypeInfo> m_itemTypeInfo = new Dictionary<string, ItemTypeInfo>();

      /// <summary>Initializes ItemTemplate.</summary>
      public frmItemTemplate()
      {
         // Controls must exist before the init methods fill the combo boxes and set editor text.
         InitializeComponent();


         reInitGroups();
         initItemTypes();
      }

      void reInitGroups()
      {
         m_groups.Clear();
         foreach (NonRootNode group in m_currentSystem.Children)
         {
            m_groups.Add(group);
            cmbGroup.Items.Add(group.Name);
         }
         // Setting the index raises cmbGroup_SelectedIndexChanged, which loads m_items for this
         // first group.
         cmbGroup.SelectedIndex = 0;
      }

      void reInitItems(NonRootNode group)
      {
         m_items.Clear();
         foreach (NonRootNode item in group.Children)
         {
            m_items.Add(item);
         }
      }

      void initItemTypes()
      {
         foreach (string itemType in Environment.SupportedTypes)
         {
            cmbItemType.Items.Add(itemType);
            m_itemTypes.Add(itemType);
            // Each ItemTypeInfo constructor also sets up its own editor, such as filling the bool
            // combo box or giving the int box the text "0".
            m_itemTypeInfo.Add(itemType, new ItemTypeInfo(this, itemType));
         }
         // Done after the loop so that the SelectedIndexChanged handler this raises finds every
         // type in m_itemTypeInfo.
         cmbItemType.SelectedIndex = 0;

         // All four editors move to the panel's top-left corner and overlap;
         // cmbItemType_SelectedIndexChanged keeps at most one of them visible.
         cmbDefaultBool.Location = new global::System.Drawing.Point(0, 0);
         txtDefaultInt.Location = new global::System.Drawing.Point(0, 0);
         txtDefaultString.Location = new global::System.Drawing.Point(0, 0);
         txtDefaultDouble.Location = new global::System.Drawing.Point(0, 0);
      }

      /// <summary>
      /// Holds one supported item type: the editor control for its default value, plus the code
      /// fragments that type contributes to the generated file. It keeps a reference to the form so
      /// it can read that editor's current value when asked.
      /// </summary>
      class ItemTypeInfo
      {
         string m_name;

         Control m_ctrl;
         public Control Control { get { return m_ctrl; } }



         frmItemTemplate m_outer;



         /// <summary>
         /// Returns the default as C# source text for #ItemDefaultValue#: "false"/"true" from the
         /// combo box, the raw int or double text, or the string text wrapped in double quotes.
         /// </summary>
         public string getDefaultValueString()
         {
            switch (m_name.ToLowerInvariant())
            {
               case "bool":
                  {
                     return (string)m_outer.cmbDefaultBool.Items[m_outer.cmbDefaultBool.SelectedIndex];
                  }
               case "int":
                  {
                     return m_outer.txtDefaultInt.Text;
                  }
               case "string":
                  {
                     return "\"" + m_outer.txtDefaultString.Text + "\"";
                  }
               case "double":
                  {
                     return m_outer.txtDefaultDouble.Text;
                  }
               default:
                  {
                     throw new global::System.InvalidOperationException(String.Format("Unhandled case: {0}", m_name));
                  }

            }
         }

         /// <summary>
         /// The name is matched case-insensitively but returned lower-case, so "Int" gives "int"
         /// for #ItemTypeName#.
         /// </summary>
         public string getTypeName()
         {
            switch (m_name.ToLowerInvariant())
            {
               case "bool":
                  {
                     return "bool";
                  }
               case "int":
                  {
                     return "int";
                  }
               case "string":
                  {
                     return "string";
                  }
               case "double":
                  {
                     return "double";
                  }
               default:
                  {
                     throw new global::System.InvalidOperationException(String.Format("Unhandled case: {0}", m_name));
                  }

            }
         }

         /// <summary>
         /// Bool items get two properties: a read-only Off that negates On, and the header of On,
         /// whose get/set body comes from the template lines after #ItemAccessMethod#.
         /// </summary>
         private string[] getBoolAccessMethod()
         {
            return new List<string>() { 
               @"/// <summary>Indicates if this condition is turned off (true) or on (false).</summary>"
               ,@"public static bool Off { get { return !On; } }"
               ,@"/// <summary>Indicates if this condition is turned on (true) or off (false).</summary>"
               ,@"public static bool On"
            }.ToArray();
         }

         private string[] getIntAccessMethod()
         {
            return new List<string>() { 
               @"/// <summary>Gets or sets the value of this item.</summary>"
               ,@"public static int Value"
            }.ToArray();
         }

         private string[] getDoubleAccessMethod()
         {
            return new List<string>() { 
               @"/// <summary>Gets or sets the value of this item.</summary>"
               ,@"public static double Value"
            }.ToArray();
         }

         private string[] getStringAccessMethod()
         {
            return new List<string>() { 
               @"/// <summary>Gets or set the value of this item.</summary>"
               ,@"public static string Value"
            }.ToArray();
         }

         /// <summary>
         /// Each access-method line is placed into a copy of the template line, so it keeps that
         /// line's indentation; for int this turns one template line into two: the doc comment,
         /// then "public static int Value".
         /// </summary>
         public string[] getMethodLines(string templateLine)
         {
            List<string> methodLines = new List<string>(getAccessMethodString());
            for (int i = 0; i < methodLines.Count; i++)
            {
               methodLines[i] = templateLine.Replace("#ItemAccessMethod#", methodLines[i]);
            }
            return methodLines.ToArray();
         }

         private string[] getAccessMethodString()
         {
            switch (m_name.ToLowerInvariant())
            {
               case "bool":
                  {
                     return getBoolAccessMethod();
                  }
               case "int":
                  {
                     return getIntAccessMethod();
                  }
               case "string":
                  {
                     return getStringAccessMethod();
                  }
               case "double":
                  {
                     return getDoubleAccessMethod();
                  }
               default:
                  {
                     throw new global::System.InvalidOperationException(String.Format("Unhandled case : '{0}'", m_name));
                  }
            }
         }

         public ItemTypeInfo(frmItemTemplate outer, string name)
         {
            m_name = name;
            m_outer = outer;
            // The name is compared lower-cased; a name matching none of the four branches leaves
            // m_ctrl unset.
            if (name.ToLowerInvariant() == "bool")
            {
               m_ctrl = outer.cmbDefaultBool;

               outer.cmbDefaultBool.Items.Add("false");
               outer.cmbDefaultBool.Items.Add("true");
               outer.cmbDefaultBool.SelectedIndex = 0;
               // The bool selector starts hidden; bool items keep the entry selected here unless
               // code changes it.
               outer.cmbDefaultBool.Visible = false;
            }
            if (name.ToLowerInvariant() == "int")
            {
               m_ctrl = outer.txtDefaultInt;
               outer.txtDefaultInt.Text = "0";
            }
            if (name.ToLowerInvariant() == "string")
            {
               m_ctrl = outer.txtDefaultString;
               outer.txtDefaultString.Text = "";
            }
            if (name.ToLowerInvariant() == "double")
            {
               m_ctrl = outer.txtDefaultDouble;
               outer.txtDefaultDouble.Text = "0.0";
            }
         }
      }


      private void cmbItemType_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Every editor is hidden first, so only the one chosen below can remain visible.
         foreach (ItemTypeInfo info in m_itemTypeInfo.Values)
         {
            info.Control.Visible = false;
         }

         ItemTypeInfo selectedInfo = m_itemTypeInfo[m_itemTypes[cmbItemType.SelectedIndex]];
         {
            Control c = selectedInfo.Control;
            // Bool items show no editor and no "Item Default:" label.
            c.Visible = (selectedInfo.getTypeName() != "bool");
            lblItemDefault.Visible = c.Visible;
            // The int and double handlers are rerun on their current text so that m_validValue
            // reflects the newly chosen type; for example, switching from a double box holding
            // "0.5" to an int box holding "0" clears the value error.
            if (c is ComboBox)
            {
               m_validValue = true;
            }
            else if (c == txtDefaultInt)
            {
               txtDefaultInt_TextChanged(c, EventArgs.Empty);
            }
            else if (c == txtDefaultDouble)
            {
               txtDefaultDouble_TextChanged(c, EventArgs.Empty);
            }
         }
      }

      private void txtDefaultInt_TextChanged(object sender, EventArgs e)
      {
         TextBox txt = (TextBox)sender;
         // A hidden editor returns early so it cannot change the shared value flag or the error
         // label that belong to the visible editor.
         if (!txt.Visible)
            return;

         string txtValue = txt.Text;

         int dummy;
         // NumberStyles.Integer allows surrounding whitespace and a leading sign, and a null
         // provider means the current culture; " +12 " passes, while "1.0" and "12a" fail.
         bool isValid = int.TryParse(txtValue, global::System.Globalization.NumberStyles.Integer, null, out dummy);

         if (!isValid)
         {
            lblValueError.Text = "Not a valid integer";
            lblValueError.Visible = true;
         }
         else
         {
            lblValueError.Visible = false;
         }

         m_validValue = isValid;

         CheckValidEntry();
      }

      private void txtDefaultDouble_TextChanged(object sender, EventArgs e)
      {
         TextBox txt = (TextBox)sender;
         if (!txt.Visible)
            return;

         string txtValue = txt.Text;

         double dummy;
         // Parsing uses the invariant culture, so "0.5" and "1e3" pass but "0,5" fails whatever
         // the machine's locale.
         bool isValid = double.TryParse(txtValue, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out dummy);

         if (!isValid)
         {
            lblValueError.Text = "Not a valid double";
            lblValueError.Visible = true;
         }
         else
         {
            lblValueError.Visible = false;
         }

         m_validValue = isValid;

         CheckValidEntry();
      }

      private void txtItemName_TextChanged(object sender, EventArgs e)
      {
         TextBox txt = (TextBox)sender;
         string txtValue = txt.Text.Trim();

         bool isValid = true;
         string error = null;

         // An empty or all-whitespace name fails, and the isValid guard below keeps txtValue[0]
         // from being read.
         if (txtValue.Length == 0)
         {
            isValid = false;
         }

         // identifier - leading has restirections
         if (isValid)
         {
            char c = txtValue[0];
            // The first character must be an ASCII letter or an underscore; "2abc" fails here,
            // while "_abc" passes.
            bool validChar = (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '_';
            if (!validChar)
            {
               isValid = false;
            }
         }

         // identifier - following part
         for (int i = 1; i < txtValue.Length; i++)
         {
            char c = txtValue[i];
            // Later characters may also be digits; "my_item2" passes, but "my-item" fails on the
            // hyphen.
            bool validChar = (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '_';
            if (!validChar)
            {
               isValid = false;
            }
         }

         if (!isValid)
         {
            error = "Not a valid identifier";
         }
         else
         {
            foreach (NonRootNode item in m_items)
            {
               // The comparison ignores case and surrounding whitespace, so "Speed" clashes with
               // an existing "speed" in the same group.
               if (item.Name.Trim().ToLowerInvariant() == txtItemName.Text.Trim().ToLowerInvariant())
               {
                  error = string.Format("An item with the name '{0}' already exists in the group '{1}'.", item.Name, m_groups[cmbGroup.SelectedIndex].Name);
                  isValid = false;
               }
            }
         }

         if (!isValid)
         {
            lblNameError.Text = error;
            lblNameError.Visible = true;
         }
         else
         {
            lblNameError.Visible = false;
         }

         m_validName = isValid;
         CheckValidEntry();
      }

      private void CheckValidEntry()
      {
         // This is the only place that enables Create; it needs a valid description, name and
         // default value all at once.
         bool allValid = m_validDescription && m_validName && m_validValue;
         cmdCreate.Enabled = allValid;
      }

      private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
      {
         // A SelectedIndex of -1 (no selection) would be outside m_groups.
         if (cmbGroup.SelectedIndex < 0)
            return;

         NonRootNode selectedGroup = m_groups[cmbGroup.SelectedIndex];
         reInitItems(selectedGroup);
      }

      private void txtItemDescription_TextChanged(object sender, EventArgs e)
      {
         TextBox txt = (TextBox)sender;
         string txtValue = txt.Text.Trim();

         bool isValid = true;

         // Besides the empty text, the designer's placeholder text also counts as no description.
         if (txtValue == "")
         { isValid = false; }
         if (txtValue == "Enter Item Description")
         { isValid = false; }

         m_validDescription = isValid;
         CheckValidEntry();
      }

      /// <summary>
      /// All three flags start false, so Create stays disabled until each input has passed its own
      /// check.
      /// </summary>
      private bool m_validValue = false;
      private bool m_validName = false;
      private bool m_validDescription = false;

      private void cmdCreate_Click(object sender, EventArgs e)
      {
         ItemTypeInfo itemTypeInfo = m_itemTypeInfo[m_itemTypes[cmbItemType.SelectedIndex]];

         // '$' marks a line break, and #Name# tokens are placeholders filled in below;
         // #ItemAccessMethod# is expanded separately into one or more lines.
         string template = @"$using System;$using System.Collections.Generic;$using System.Linq;$using System.Text;$using System.ComponentModel;$$namespace Environment${$   public partial class #SystemName# : Environment.System$   {$      public partial class #GroupName# : Environment.Group$      {$$         //----------------#ItemName# ------------------$$$         //forces static construction of #ItemName# during JIT compilation of #GroupName#$         protected #ItemName# #ItemName#Instance = #ItemName#.TheInstance;$$         /// <summary>#ItemDescription#</summary>$         public class #ItemName# : Environment.#ItemType#Item$         {$$            internal override string Description { get { return ""#ItemDescription#""; } }$$            internal override #ItemTypeName# DefaultValue { get { return #ItemDefaultValue#; } }$$            internal override string Name { get { return ""#ItemName#""; } }$            internal override string ShortName { get { return Name; } }$$            #ItemAccessMethod#$            {$               get { return TheInstance.EffectiveValue; }$               set { TheInstance.SetValue(value); }$            }$$            // construction stuff ...$$            internal static #ItemName# TheInstance { get { return s_theInstance; } }$            static readonly #ItemName# s_theInstance = new #ItemName#(#GroupName#.TheInstance);$$            public #ItemName#(#GroupName# parent) : base(parent)$            { }$$            static #ItemName#()$            {$               #GroupName#.registerSubNode(typeof(#GroupName#), TheInstance);$            }$$         }$$        //----------------END #ItemName# ------------------$$      }$   }$}";


         template = template.Replace("#SystemName#", m_currentSystem.ShortName);
         template = template.Replace("#GroupName#", m_groups[cmbGroup.SelectedIndex].ShortName);
         template = template.Replace("#ItemType#", m_itemTypes[cmbItemType.SelectedIndex]);
         template = template.Replace("#ItemTypeName#", itemTypeInfo.getTypeName());
         // This also rewrites tokens such as #ItemName#Instance; with the name Foo that gives
         // "protected Foo FooInstance = Foo.TheInstance;".
         template = template.Replace("#ItemName#", txtItemName.Text.Trim());
         string description = txtItemDescription.Text.Trim();
         // The quoted occurrence is replaced first, with literal escaping; the next line then
         // fills in the remaining doc-comment occurrences. In the reverse order the literal would
         // receive doc-comment escaping.
         template = template.Replace("\"#ItemDescription#\"", "\"" + frmGroupTemplate.EscapeForLiteral(description) + "\"");
         template = template.Replace("#ItemDescription#", frmGroupTemplate.EscapeForDocComment(description));

         template = template.Replace("#ItemDefaultValue#", itemTypeInfo.getDefaultValueString());

         // The text is split on '$' only after every replacement is done.
         string[] lines = template.Split('$');
         List<string> expandedLines = new List<string>();

         foreach (string line in lines)
         {
            // Only the access-method line is expanded into several lines; every other line is
            // copied as it is.
            if (line.Contains("ItemAccessMethod"))
            {
               string[] methodNames = itemTypeInfo.getMethodLines(line);
               expandedLines.AddRange(methodNames);
            }
            else
            {
               expandedLines.Add(line);
            }
         }
         template = string.Join("\r\n", expandedLines.ToArray());

         string message = CreateSummary();

         DialogResult result = MessageBox.Show(this, message, "Add new item to solution", MessageBoxButtons.YesNo);

         if (result == DialogResult.Yes)
         {
            // The wait cursor covers the project update, and the default cursor is set again once
            // it returns.
            Cursor = Cursors.WaitCursor;

            AddItemToSolution(template);

            Cursor = Cursors.Default;
         }
      }

      private string CreateSummary()
      {
         // The file name is "<group short name>.<item name>.cs", for example "Motion.Speed.cs".
         string prefix = m_groups[cmbGroup.SelectedIndex].ShortName.Trim();
         string name = txtItemName.Text.Trim();
         string fileName = string.Format("{0}.{1}.cs", prefix, name);

         // The same folder list that AddItemToSolution passes to the project, shown here so the
         // user can see the target location.
         List<string> partialPath = new List<string>()
         {
            "SeriesV"
            , "Common"
            , "Environment"
            , "EnvironmentLib"
            , "SeriesV"
         };

         StringBuilder sb = new StringBuilder();

         for (int i = 0; i < partialPath.Count; i++)
         {
            sb.Append(partialPath[i]);
            if (i < (partialPath.Count - 1)) { sb.Append("/"); }
         }
         sb.Append(fileName);
         string fullPath = sb.ToString();

         ItemTypeInfo itemTypeInfo = m_itemTypeInfo[m_itemTypes[cmbItemType.SelectedIndex]];

         // The builder is cleared and then reused for the message text.
         sb.Length = 0;
         sb.AppendLine("SUMMARY (Add Item)");
         sb.AppendLine();
         sb.AppendLine(fullPath);
         sb.AppendLine();
         // For an int item Speed in group Motion with default 0, this line reads "Motion.Speed --
         // int [0]".
         sb.AppendLine(string.Format("{0}.{1} -- {2} [{3}]", prefix, name, m_itemTypes[cmbItemType.SelectedIndex], itemTypeInfo.getDefaultValueString()));
         sb.AppendLine(string.Format("'{0}'", txtItemDescription.Text.Trim()));
         sb.AppendLine();
         sb.AppendLine("Do you want to apply this to the solution?");
         return sb.ToString();
      }

      private void AddItemToSolution(string itemContent)
      {
         string prefix = m_groups[cmbGroup.SelectedIndex].ShortName.Trim();
         string name = txtItemName.Text.Trim();
         string fileName = string.Format("{0}.{1}.cs", prefix, name);

         List<string> partialPath = new List<string>()
         {
            "SeriesV"
            , "Common"
            , "Environment"
            , "EnvironmentLib"
            , "SeriesV"
         };

         List<string> errors = null;
         // errors is passed by ref and starts null; it is treated as success only if it is still
         // null afterwards.
         ExtensibilityLib.ExtensibilityUtilities.AddFileToProjectFolder(fileName, itemContent, partialPath, ref errors);

         if (errors != null)
         {
            string fullError = ExtensibilityLib.ExtensibilityUtilities.GetError(errors);

            MessageBox.Show(this, fullError);
            // On failure the success message is not shown.
            return;
         }

         StringBuilder sb = new StringBuilder();

         sb.AppendLine(string.Format("{0} was successfully added to project {1} in solution {2}", fileName, "EnvironmentLib", "SeriesV"));
         sb.AppendLine();
         sb.AppendLine(string.Format("The added item won't be available until the project {0} is rebuild", "EnvironmentLib"));

         MessageBox.Show(this, sb.ToString());
      }

      private void cmdNewGroup_Click(object sender, EventArgs e)
      {
         // The group dialog is modal and is disposed when it closes; the group list in this form
         // is not reloaded afterwards.
         using (frmGroupTemplate groupTemplate = new frmGroupTemplate())
         {
            groupTemplate.ShowDialog(this);
         }
      }

      private void txtItemDescription_KeyPress(object sender, KeyPressEventArgs e)
      {
         // Only Enter is handled here; every other key reaches the text box as usual.
         if (e.KeyChar != '\r')
            return;

         TextBox txt = (TextBox)sender;

         // Focus moves forward to the next control in tab order.
         Control next = GetNextControl(txt, true);
         next.Select();
         next.Focus();
      }
   }
}
