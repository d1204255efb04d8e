/*
 * Shows a text box that suggests values from a table. SetList stores a copy of the table keyed by
 * the display column, and SetList must run before any typing or leaving, because ChangeText and
 * the Leave handler read that copy. Each key release filters the copy to rows whose display value
 * starts with the typed text and shows the matches in a list below. The control grows to fit the
 * list and shrinks back to text box height when the list hides. When focus leaves the control,
 * SelectedRow is looked up by the exact text.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Pos.Data {
    public partial class ucTextList : UserControl {
        private DataTable _dataSource;
        private Form owner;
        private DataRow _data;
        private string _displayMember;

        private Size listSize, thisSize;

        public ucTextList() {
            InitializeComponent();

            // With the designer sizes this is 255 by 82, so ShowList can restore the full size
            // after shrinking the list.
            listSize = new Size(textBoxText.Size.Width, listBoxItems.Size.Height);
            thisSize = new Size(textBoxText.Size.Width, textBoxText.Size.Height + listSize.Height);
        }
        /// <summary>
        /// A null source returns early and keeps any earlier list.
        /// </summary>
        public void SetList(DataTable DataSource, string DisplayMember, string Select) {
            if (DataSource == null) return;

            // Store the display member for later use...
            _displayMember = DisplayMember;

            // Get a long-lasting copy of the data source.  UI objects hang onto references, so that breaks everything.
            _dataSource = cData.ConvertToDataTable(DataSource, Select, DisplayMember);

            // Set the primary key column to allow easy search
            _dataSource.PrimaryKey = new DataColumn[] { _dataSource.Columns[_displayMember] };
        }

        public DataRow SelectedRow { get { return _data; } }

        public void Clear() {
            textBoxText.Clear();
            this.Enabled = true;
        }

        public string Text {
            set { textBoxText.Text = value; }
        }

        /// <summary>
        /// Escapes text for DataTable LIKE: wildcards and brackets are bracketed and quotes
        /// doubled, e.g. 50% becomes 50[%] and O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeLikeValue(string value) {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value) {
                if (c == '*' || c == '%' || c == '[' || c == ']') escaped.Append('[').Append(c).Append(']');
                else if (c == '\'') escaped.Append("''");
                else escaped.Append(c);
            }
            return escaped.ToString();
        }

        private void ChangeText() {
            // Filter data in the list accordingly...
            string selectClause = _displayMember + " like '" + EscapeLikeValue(textBoxText.Text) + "%'";
            DataTable filteredList = cData.ConvertToDataTable(_dataSource, selectClause, _displayMember);

            if (filteredList.Rows.Count > 0) {
                listBoxItems.DataSource = filteredList;
                listBoxItems.DisplayMember = _displayMember;
                ShowList();
            }
            else {
                HideList();
            }
        }

        private void ShowList() {
            listBoxItems.Size = listSize;

            // If the list is short, make it a bit smaller so the border doesn't show...
            if (listBoxItems.Items.Count < listBoxItems.Size.Height / listBoxItems.Font.Height) {
                Size newSize = new Size();
                newSize.Height = (listBoxItems.Items.Count + 1) * listBoxItems.Font.Height;
                newSize.Width = textBoxText.Size.Width;
                listBoxItems.Size = newSize;
            }
            // The list sits inside the control below the text box, so the control must grow or the
            // list is clipped.
            this.Size = new Size(textBoxText.Size.Width, textBoxText.Size.Height + listBoxItems.Size.Height);
            listBoxItems.Visible = true;
        }

        private void HideList() {
            listBoxItems.Visible = false;
            this.Size = new Size(textBoxText.Size.Width, textBoxText.Size.Height);
            textBoxText.Focus();
            // Puts the caret after the last char.
            textBoxText.Select(textBoxText.Text.Length, 0);
        }

        /// <summary>
        /// KeyDown sets this for Up, Down, Enter and Escape, so the matching KeyUp skips
        /// refiltering; any other key clears it and lets KeyUp filter.
        /// </summary>
        bool handled = false;

        private void textBoxText_KeyUp(object sender, KeyEventArgs e) {
            if (handled) return;
            ChangeText();
        }

        private void textBoxText_KeyDown(object sender, KeyEventArgs e) {
            handled = true;

            if (e.KeyCode == Keys.Up) {
                e.Handled = true;
                // At index 0 the selection stays there, and with nothing selected (-1) it stays
                // -1.
                listBoxItems.SelectedIndex = listBoxItems.SelectedIndex <= 0 ? listBoxItems.SelectedIndex : listBoxItems.SelectedIndex - 1;
            }
            else if (e.KeyCode == Keys.Down) {
                e.Handled = true;
                // From -1 this selects the first item; at the last item it stays put.
                listBoxItems.SelectedIndex = listBoxItems.SelectedIndex == listBoxItems.Items.Count - 1 ? listBoxItems.SelectedIndex : listBoxItems.SelectedIndex + 1;
            }
            else if (e.KeyCode == Keys.Enter) {
                e.Handled = true;
                // A hidden list keeps the items of the last match, which are not offered.
                if (listBoxItems.Visible) textBoxText.Text = listBoxItems.Text;
                HideList();
            }
            else if (e.KeyCode == Keys.Escape) {
                e.Handled = true;
                // Unlike HideList, Escape also clears the text and selected row and leaves focus
                // where it is.
                textBoxText.Text = "";
                _data = null;
                this.Size = new Size(textBoxText.Size.Width, textBoxText.Size.Height);
                listBoxItems.Visible = false;
                this.Refresh();
            }
            else handled = false;
        }

        private void listBoxItems_MouseClick(object sender, MouseEventArgs e) {
            // A single click copies the text but leaves the list open; double-click and Enter also
            // hide it.
            if (listBoxItems.SelectedIndex != -1) textBoxText.Text = listBoxItems.Text;
        }

        private void listBoxItems_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                if (listBoxItems.SelectedIndex != -1) {
                    textBoxText.Text = listBoxItems.Text; HideList();
                }
            }
        }

        private void listBoxItems_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (listBoxItems.SelectedIndex != -1) { textBoxText.Text = listBoxItems.Text; HideList(); }
        }

        private void ucTextList_Leave(object sender, EventArgs e) {
            // Find returns null when no key equals the text, so SelectedRow is set only for an
            // exact display value.
            _data = _dataSource.Rows.Find(textBoxText.Text);

            this.Size = new Size(textBoxText.Size.Width, textBoxText.Size.Height);
            listBoxItems.Visible = false;
            this.Refresh();
        }
    }
}
