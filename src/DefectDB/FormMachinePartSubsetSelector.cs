/*
 * A modal dialog that splits one machine part's values into available and selected. Named values
 * (NameInfo) and plain numbers share each ListBox. The caller fills a Settings object, the ">" and
 * "<" buttons move the highlighted items between the lists, and OK or Cancel closes the dialog
 * with that DialogResult. After the dialog closes, the four properties read the final split back
 * out of the lists by item type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PopupDialogLib;
using Selmerix.Localization;

namespace DefectDB
{
    /// <summary>
    /// Picks the values of one machine part to search for: the named and the numbered values move
    /// between an available and a selected list; OK keeps the choice.
    /// </summary>
    public class FormMachinePartSubsetSelector : PShadowForm
    {
        /// <summary>
        /// ToString returns DisplayName, so the ListBox shows the name, not the ID.
        /// </summary>
        public class NameInfo
        {
            public readonly int ID;
            public readonly string DisplayName;

            public NameInfo(int id, string displayName)
            {
                ID = id;
                DisplayName = displayName;
            }

            public override string ToString()
            {
                return DisplayName;
            }
        }

        /// <summary>
        /// Holds the caller's starting split only. The dialog never writes back into it.
        /// </summary>
        public class Settings
        {
            public readonly List<NameInfo> AlphaNumericalAvailable = new List<NameInfo>();
            public readonly List<NameInfo> AlphaNumericalSelected = new List<NameInfo>();
            public readonly List<int> NumericalAvailable = new List<int>();
            public readonly List<int> NumericalSelected = new List<int>();
        }

        private readonly StrDict m_text = new StrDict();
        private readonly ListBox lstAvailable = new ListBox();
        private readonly ListBox lstSelected = new ListBox();

        public FormMachinePartSubsetSelector(Settings settings)
        {
            Text = GetText("@Machine Parts");
            ClientSize = new Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            lstAvailable.Bounds = new Rectangle(10, 10, 200, 350);
            lstSelected.Bounds = new Rectangle(310, 10, 200, 350);
            // Several items can be highlighted at once and moved together.
            lstAvailable.SelectionMode = lstSelected.SelectionMode = SelectionMode.MultiExtended;
            var btnAdd = new Button { Text = ">", Bounds = new Rectangle(230, 120, 60, 40) };
            var btnRemove = new Button { Text = "<", Bounds = new Rectangle(230, 180, 60, 40) };
            // A button's DialogResult closes the modal dialog with that result. AcceptButton and
            // CancelButton bind Enter and Escape to OK and Cancel.
            var btnOK = new Button { Text = GetText("@OK"), Bounds = new Rectangle(300, 370, 100, 40), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = GetText("@Cancel"), Bounds = new Rectangle(410, 370, 100, 40), DialogResult = DialogResult.Cancel };
            btnAdd.Click += (s, e) => Move(lstAvailable, lstSelected);
            btnRemove.Click += (s, e) => Move(lstSelected, lstAvailable);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lstAvailable, lstSelected, btnAdd, btnRemove, btnOK, btnCancel });

            // Within each list the named values come first and the numbers after them, as boxed
            // ints.
            foreach (NameInfo e in settings.AlphaNumericalAvailable) lstAvailable.Items.Add(e);
            foreach (int e in settings.NumericalAvailable) lstAvailable.Items.Add(e);
            foreach (NameInfo e in settings.AlphaNumericalSelected) lstSelected.Items.Add(e);
            foreach (int e in settings.NumericalSelected) lstSelected.Items.Add(e);
        }

        /// <summary>
        /// The selection is copied first because SelectedItems follows the list's contents and
        /// would change while items are removed. Moved items are appended at the end of the target
        /// list.
        /// </summary>
        private static void Move(ListBox from, ListBox to)
        {
            var items = new List<object>();
            foreach (object o in from.SelectedItems) items.Add(o);
            foreach (object o in items)
            {
                from.Items.Remove(o);
                to.Items.Add(o);
            }
        }

        private static List<T> ItemsOf<T>(ListBox list)
        {
            var result = new List<T>();
            // The type test splits the mixed lists: for int only boxed numbers match, and for
            // NameInfo only named values match.
            foreach (object o in list.Items)
                if (o is T) result.Add((T)o);
            return result;
        }

        /// <summary>
        /// Each call builds a new list from the current ListBox contents, so the values are read
        /// after the dialog closes.
        /// </summary>
        public List<NameInfo> _AlphaNumericalAvailable { get { return ItemsOf<NameInfo>(lstAvailable); } }
        public List<NameInfo> _AlphaNumericalSelected { get { return ItemsOf<NameInfo>(lstSelected); } }
        public List<int> _NumericalAvailable { get { return ItemsOf<int>(lstAvailable); } }
        public List<int> _NumericalSelected { get { return ItemsOf<int>(lstSelected); } }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
    }
}
