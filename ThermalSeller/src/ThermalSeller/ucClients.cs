/*
 * Client-list user control: Init must run first to bind the client table, the owner form, the
 * progress bar and the grid columns. A search builds a DataTable filter from the search box, the
 * chosen radio button and the active box. The result replaces toDrawClients and is loaded into the
 * grid. labelCnt shows position/count, with grid row 0 as the header. The new and change buttons
 * open FmClient, save through dbClients.UpdateClient, search again and select the saved client by
 * ID. The owner forwards F7, F8 and F9 through ProcessKey.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Pos.Data;
using Pos.Define;
using System.Text;
using log4net;

namespace ThermalSeller
{
    public partial class ucClients : UserControl
    {
        #region ATTRIBUTES
        private static ILog m_log = LogManager.GetLogger(typeof(ucClients));
        private tbClient dbClients;
        private GridHeader ClientsHeader;
        /// <summary>
        /// Filtered, sorted copy shown in the grid. Its row index i is grid row i+1, and rows are
        /// looked up by the ID held in grid column 0.
        /// </summary>
        private Pos.Define.DsClients.TbClientsDataTable toDrawClients;
        private ProgressBar Progress;
        private FmMain Owner;
        private UserType Type;
        /// <summary>
        /// PeachPuff when listing active clients, LightGray when listing inactive ones. The colour
        /// is set in checkBoxActive_CheckedChanged.
        /// </summary>
        private Color gridColor = Color.PeachPuff;

        #endregion

        #region INITIALIZATION
        public ucClients()
        {
            InitializeComponent();
            ClientsHeader = new GridHeader();
            ClientsHeader.ToolTip = true;
            // Sorting is off and selection is single, so grid row order stays the same as
            // toDrawClients row order, which both SelectClient overloads rely on.
            gridClients.EnableSort = false;
            gridClients.Selection.EnableMultiSelection = false;
            gridClients.Selection.FocusRowEntered += new SourceGrid.RowEventHandler(Selection_FocusRowEntered);
        }
        /// <summary>
        /// Each call adds the six header columns again, so it is meant to run once, before
        /// LoadControl or ShowControl.
        /// </summary>
        public void Init(FmMain fmain, tbClient Clients,ProgressBar Progress)
        {
            dbClients = Clients;
            // Clone copies only the schema, so nothing is shown until the first search.
            toDrawClients = dbClients.Table.Clone() as Pos.Define.DsClients.TbClientsDataTable;
            this.Progress = Progress;
            Owner = fmain;

            // The ID must stay the first column, because GetSelectedClient and SelectClient(bool)
            // read the ID from grid column 0.
            ClientsHeader.AddColumn(new HeaderCellColumn(toDrawClients.ClIDColumn.ColumnName, "ID", 20, false));
            ClientsHeader.AddColumn(new HeaderCellColumn(toDrawClients.ClAcountColumn.ColumnName, "Ugovor", 100));
            ClientsHeader.AddColumn(new HeaderCellColumn(toDrawClients.ClCompanyColumn.ColumnName, "Naziv", 200));
            ClientsHeader.AddColumn(new HeaderCellColumn(toDrawClients.ClAddressColumn.ColumnName, "Adresa", 240));
            ClientsHeader.AddColumn(new HeaderCellColumn(toDrawClients.ClTownColumn.ColumnName, "Mesto", 140));
            ClientsHeader.AddColumn(new HeaderCellColumn(toDrawClients.ClPibColumn.ColumnName, "PIB", 120));
        }
        public void ShowControl()
        {
            this.Show();
            GridResize();
            textBoxSearch.Focus();
        }
        public void SetConfig(UserType Type)
        {
            this.Type = Type;
            // Only Menadžer users see the change button, and gridClients_MouseDoubleClick checks
            // the same type.
            buttonChange.Visible = Type == UserType.Menadžer;
            if (cData.Scroll2Next(gridClients, 0, true))
                labelCnt.Text = "1/" + (gridClients.RowsCount - 1).ToString();
            else
                labelCnt.Text = "0/0";
        }
        public void LoadControl(ProgressBar progressBar1)
        {
            textBoxSearch.Text = "";
            SearchForClients(progressBar1);
        }
        /// <summary>
        /// If LoadData2Grid returns false, the label keeps its old text, but the columns are still
        /// resized.
        /// </summary>
        void ReDrawControl(ProgressBar bar)
        {
            this.Refresh();
            if (Grids.LoadData2Grid(gridClients, toDrawClients, ClientsHeader, gridColor, Color.White, false,bar))
            {
                if (cData.Scroll2Next(gridClients, 0, true))
                    labelCnt.Text = "1/" + System.Convert.ToString(gridClients.RowsCount - 1);
                else
                    labelCnt.Text = "0/" + System.Convert.ToString(gridClients.RowsCount - 1);
            }
            GridResize();
        }
        #endregion

        #region GENERAL FUNCTIONS
        public void ProcessKey(KeyEventArgs e)
        {
			switch (e.KeyCode)
			{
                // Keys other than F7, F8 and F9 leave e.Handled unset, so the owner can still
                // process them.
                default: return;
                case Keys.F7:
                    e.Handled = true;
                    textBoxSearch.Focus();
                    textBoxSearch.SelectAll();
                    break;
                case Keys.F8:
                    e.Handled = true;
                    buttonNew.PerformClick();
                    break;
				case Keys.F9:
                    e.Handled = true;
                    buttonChange.PerformClick();
					break;
           }
        }
        /// <summary>
        /// Takes the start row of the first selected range. It returns null for the header row, for
        /// ID 0, or when the ID is not in the filtered table.
        /// </summary>
        DataRow GetSelectedClient()
        {
            SourceGrid.RangeRegion region = gridClients.Selection.GetSelectionRegion();
            if (region.Count == 0) return null;
            int posr = region[0].Start.Row;
            if (posr < 1) return null;
			int clientID = (int)gridClients[posr, 0].Value;
			if (clientID == 0) return null;
            return toDrawClients.Rows.Find(clientID);
        }
        void SelectClient(int clientID)
        {
            // For an ID missing from the filtered table, Find gives null and IndexOf gives -1,
            // which selects the else branch.
            int ind = toDrawClients.Rows.IndexOf(toDrawClients.Rows.Find(clientID));
            if (ind >= 0)
            {
                cData.Scroll2Next(gridClients, ind, true);
                // The label is one-based, so the third row (ind 2) shows "3/N".
                labelCnt.Text = (ind + 1).ToString() + "/" + (gridClients.RowsCount - 1).ToString();
            }
            else
            {
                cData.Scroll2Next(gridClients, 0, false);
                labelCnt.Text = "0/0";
            }
        }
        /// <summary>
        /// Moves one row up or down, stopping at the ends. With 5 rows (cnt 5), next does nothing
        /// at position 4 and previous does nothing at position 0.
        /// </summary>
        void SelectClient(bool next)
        {
            SourceGrid.RangeRegion region = gridClients.Selection.GetSelectionRegion();
            if (region.Count == 0 || region[0].Start.Row < 1) return;
			int cnt = gridClients.RowsCount-1;
			int clientID = (int)gridClients[region[0].Start.Row, 0].Value;
            int position = toDrawClients.Rows.IndexOf(toDrawClients.Rows.Find(clientID));
            if (next) { if (position >= cnt - 1) return; else ++position; }
            else { if (position <= 0) return; else --position; }
            cData.Scroll2Next(gridClients, position, true);
            labelCnt.Text = (position + 1).ToString() + "/" + (gridClients.RowsCount - 1).ToString();
        }
        /// <summary>
        /// Each wildcard or bracket character is wrapped in brackets and each quote is doubled, so
        /// typed text matches literally inside a quoted like pattern. For example, 50%'a becomes
        /// 50[%]''a.
        /// </summary>
        internal static string EscapeLike(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']') sb.Append('[').Append(c).Append(']');
                else if (c == '\'') sb.Append("''");
                else sb.Append(c);
            }
            return sb.ToString();
        }
        /// <summary>
        /// This is a prefix match, because % is appended after the escaped text. It returns false
        /// after clearing the grid when no client matches, and true after redrawing.
        /// </summary>
        bool SearchForClients(ProgressBar bar)
        {
            if (toDrawClients == null) { Owner.NotifyLabel("Nisu učitani podaci o klijentima!"); InfoBox.InformationBox.ShowDialog("Nisu učitani podaci o klijentima!", "KLIJENTI", InfoBox.Icons.Information); return false; }
            string filter = "";
            if (rbPIB.Checked)
                filter = toDrawClients.ClPibColumn.ColumnName + " like '" + EscapeLike(textBoxSearch.Text) + "%'";
            else if (rbName.Checked)
                filter = toDrawClients.ClCompanyColumn.ColumnName + " like '" + EscapeLike(textBoxSearch.Text) + "%'";
            else if(rbContactID.Checked)
                filter = toDrawClients.ClAcountColumn.ColumnName + " like '" + EscapeLike(textBoxSearch.Text) + "%'";

            // Checked lists clients with status above 0. Unchecked lists only status 0, not all
            // clients.
            if (checkBoxActive.Checked)
                filter = filter + " AND " + toDrawClients.ClStatusColumn.ColumnName + " > 0";
            else
                filter = filter + " AND " + toDrawClients.ClStatusColumn.ColumnName + " = 0";

            string sort = toDrawClients.ClCompanyColumn.ColumnName;
            // The new filtered copy is always drawn from the full dbClients.Table, not from the
            // previous result.
            toDrawClients = cData.ConvertToDataTable(dbClients.Table, filter, sort) as Pos.Define.DsClients.TbClientsDataTable;
            if (toDrawClients.Rows.Count == 0)
            { Grids.ClearGrid(gridClients, ClientsHeader); labelCnt.Text = "0/0"; GridResize(); return false; }
            ReDrawControl(bar);
            return true;
        }
        void GridResize()
        {
            // The grid gets the space between the bottom of labelCnt and the top of buttonNew,
            // less 12. With the designer values this is 635 - (86 + 16) - 12 = 521.
            int Hmax = buttonNew.Location.Y - (labelCnt.Location.Y + labelCnt.Height) - 12;
            Grids.AutoSizeGridColumns(ClientsHeader, gridClients, Hmax);
        }
        #endregion

        void Selection_FocusRowEntered(object sender, SourceGrid.RowEventArgs e)
        {
            string cnt = System.Convert.ToString(gridClients.RowsCount - 1);
            // The grid row number already equals the one-based position, because row 0 is the
            // header.
            labelCnt.Text = e.Row + "/" + cnt;
        }
        private void checkBoxActive_CheckedChanged(object sender, EventArgs e)
        {
            // The colour is set before the refresh, so the reload below draws rows in the new
            // colour.
            gridColor = checkBoxActive.Checked ? Color.PeachPuff : Color.LightGray;
            buttonClear.PerformClick();
        }
        /// <summary>
        /// The finally block hides progress, enables the owner's controls again and refocuses the
        /// search box, even on the early returns.
        /// </summary>
        private void buttonChange_Click(object sender, EventArgs e)
        {
            try
            {
                Progress.Value = 0;
                Progress.Visible = true;
                Owner.onControlEnable(false);
                var row = GetSelectedClient();
                if (row == null) { InfoBox.InformationBox.ShowDialog("Klijent nije pronađen!", "GREŠKA", InfoBox.Icons.Error); return; }
                cClient data = tbClient.Row2Client(row as DsClients.TbClientsRow);
                FmClient f = new FmClient(data);
                DialogResult res = f.ShowDialog();
                f.Dispose();
                this.Refresh();
                if (res != DialogResult.OK) return;                
                // The client is saved through the ref parameter, and data.Id after this call is
                // used to reselect the row.
                dbClients.UpdateClient(ref data);
                // This makes toDrawClients non-null, so SearchForClients does not stop at its
                // not-loaded check.
                toDrawClients = dbClients.Table;
                if (SearchForClients(Progress))
                {
                    SelectClient(data.Id);
                    Owner.NotifyLabel("Podaci o klijentu su uspešno izmenjeni!");
                    InfoBox.InformationBox.ShowDialog("Podaci o klijentu su uspešno izmenjeni!", "KLIJENTI", InfoBox.Icons.Information);
                }
            }
            catch (Exception ex) { m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace); Owner.NotifyLabel(ex.Message); InfoBox.InformationBox.ShowDialog(ex.Message, "GREŠKA", InfoBox.Icons.Error); }
            finally { Progress.Visible = false; Owner.onControlEnable(true); textBoxSearch.Focus(); textBoxSearch.SelectAll();}
        }
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                Progress.Value = 0;
                Progress.Visible = true;
                Owner.onControlEnable(false);
                FmClient f = new FmClient();
                DialogResult res = f.ShowDialog();
                // On OK f.Dispose runs only after the read of GetControlData. The read must come
                // first, because the form's controls are gone after disposal.
                if (res != DialogResult.OK) { f.Dispose(); return; }
                this.Refresh();
                Progress.Value = 0;
                Progress.Visible = true;
                cClient Client = f.GetControlData();
                f.Dispose();
                // The Id that Client holds after UpdateClient is the one used for selection below.
                dbClients.UpdateClient(ref Client);
                toDrawClients = dbClients.Table;
                if (SearchForClients(Progress))
                {
                    SelectClient(Client.Id);
                    Owner.NotifyLabel("Podaci o novom klijentu su uspešno sačuvani!");
                    InfoBox.InformationBox.ShowDialog("Podaci o novom klijentu su uspešno sačuvani!", "ARTIKLI", InfoBox.Icons.Information);
                }
            }
            catch (Exception ex) { m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace); Owner.NotifyLabel(ex.Message); InfoBox.InformationBox.ShowDialog(ex.Message, "GREŠKA", InfoBox.Icons.Error); }
            finally {Owner.onControlEnable(true); Progress.Visible = false; textBoxSearch.Focus(); textBoxSearch.SelectAll(); }
        }
        /// <summary>
        /// Empty search text matches every prefix, so this reloads all clients matching the active
        /// box for the selected field.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            try
            {
                Progress.Value = 0;
                Progress.Visible = true;
                textBoxSearch.Text = "";
                Owner.onControlEnable(false);
                toDrawClients = dbClients.Table;
                SearchForClients(Progress);
            }
            catch (Exception ex) { m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace); InfoBox.InformationBox.ShowDialog(ex.Message, "GREŠKA", InfoBox.Icons.Error); }
            finally {Owner.onControlEnable(true); Progress.Visible = false; textBoxSearch.Focus(); }
        }
        /// <summary>
        /// Up and Down move the grid selection while focus stays in the box. Enter searches only
        /// when there is text, so an empty box is reloaded through buttonClear. Progress is hidden
        /// in the finally block on every key.
        /// </summary>
        private void textBoxSearch_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        SelectClient(false);
                        break;
                    case Keys.Down:
                        SelectClient(true);
                        break;
                    case Keys.Enter:
                        if (textBoxSearch.Text.Length > 0)
                        {
                            Progress.Value = 0;
                            Progress.Visible = true;
                            SearchForClients(Progress);
                            textBoxSearch.SelectAll();
                        }
                        break;
                    case Keys.Right:
                        break;
                }
            }
            catch (Exception ex) { m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace); InfoBox.InformationBox.ShowDialog(ex.Message, "GREŠKA", InfoBox.Icons.Error); }
            finally {Progress.Visible = false;}
        }
        private void gridClients_MouseClick(object sender, MouseEventArgs e)
        {
        }
        private void gridClients_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Type != UserType.Menadžer) return;
            // Clicks inside the first row's height, the header area, do not open the editor.
            if (e.Y < gridClients.DefaultHeight) return;
            buttonChange.PerformClick();
        }
        private void ucClients_Resize(object sender, EventArgs e)
        {
            GridResize();
        }
    }
}
