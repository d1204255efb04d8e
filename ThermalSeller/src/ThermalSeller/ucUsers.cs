/*
 * Shows the users from the cached users table in a SourceGrid grid, filtered by a prefix of name,
 * user name or type and by active or inactive status, and lets the operator edit, change the
 * password of or add a user through modal forms. Init must run first: it stores the cache, the
 * owner form and the shared progress bar, and builds the header columns every later grid load
 * uses. SearchForUsers is the single path to the grid: it builds a DataTable filter expression,
 * filters the cache into toDrawUsers, then either clears the grid or calls ReDrawControl. Each
 * button handler disables the owner's controls, saves through dbUsers.UpdateUser, refilters and
 * reselects the saved user by ID. Row 0 of the grid is the header, so grid row n is data index
 * n-1, and the "current/total" label uses RowsCount - 1 as the total.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InfoBox;

using Pos.Define;
using Pos.Data;
using SourceGrid;
using log4net;

namespace ThermalSeller
{
    public partial class ucUsers : UserControl
    {
        private static readonly ILog m_log = LogManager.GetLogger(typeof(ucUsers));

        #region Declarations
        /// <summary>
        /// Cached users table; every search filters this table, not toDrawUsers.
        /// </summary>
        private tbUsers dbUsers;
        private GridHeader UsersHeader;
        /// <summary>
        /// The filtered rows currently drawn. Grid data rows follow this table's order, so a table
        /// index maps straight to a grid row.
        /// </summary>
        private DsUser.TbUsersDataTable toDrawUsers;
        private ProgressBar Progress;
        private FmMain Owner;
        /// <summary>
        /// Even-row color passed to the grid loaders: PeachPuff for active users, LightGray for
        /// inactive ones.
        /// </summary>
        private Color gridColor;
        #endregion

        #region INITIALIZATION
        //Constructor
        public ucUsers()
        {
            InitializeComponent();

            UsersHeader = new GridHeader();
            UsersHeader.ToolTip = true;

            gridColor = Color.PeachPuff;

            // Turns off the sorting enabled in the designer, so grid rows stay in the order of
            // toDrawUsers, which SelectUser(int) relies on when it turns a table index into a grid
            // row.
            gridUsers.EnableSort = false;
            gridUsers.Selection.EnableMultiSelection = false;
            // Keeps the counter label in step when the focused row changes by mouse or keyboard.
            gridUsers.Selection.FocusRowEntered += new RowEventHandler(Selection_FocusRowEntered);
        }

        //Init base variables
        public void Init(FmMain fmain, tbUsers Users, ProgressBar Progress)
        {
            this.dbUsers = Users;
            this.toDrawUsers = dbUsers.TableUsers;
            this.Progress = Progress;
            this.Owner = fmain;

            // Clone copies only the schema, so until the first search the view is an empty table
            // that still supplies the typed column names used below and in the filter.
            toDrawUsers = (DsUser.TbUsersDataTable)Users.TableUsers.Clone();

            // Column 0 is the ID; GetSelectedUser reads the selected user's key from that column.
            UsersHeader.AddColumn(new HeaderCellColumn(toDrawUsers.ClIDColumn.ColumnName, "ID", 20, false));
            UsersHeader.AddColumn(new HeaderCellColumn(toDrawUsers.ClNameColumn.ColumnName, "Ime", 280));
            UsersHeader.AddColumn(new HeaderCellColumn(toDrawUsers.ClUserNameColumn.ColumnName, "Korisničko ime", 280));
            UsersHeader.AddColumn(new HeaderCellColumn(toDrawUsers.ClTypeNameColumn.ColumnName, "Tip", 240));
        }

        public void ShowControl()
        {
            this.Show();

            //Provera da li treba da se istanu nova dohvataju podaci iz baze
            if (dbUsers.IsChange())
                SearchForUsers(Progress);
            else
                GridResize();

            //Ostavi kursor u polje za pretragu
            textBoxSearch.Focus();
        }

        //Funkcija poziva se nakon login-a korisnika. Ponovo se iscitavaju podaci o korisnicima iz baze.
        public void LoadControl(ProgressBar progressBar1)
        {
            // An empty search text turns the filter into "LIKE '%'" on the selected column, so
            // every user with the current status and a value in that column is listed.
            textBoxSearch.Text = "";
            SearchForUsers(progressBar1);
            // Selects data index 0; the label then reads "1/N" where N excludes the header row.
            if (cData.Scroll2Next(gridUsers, 0, true))
                labelCnt.Text = "1/" + (gridUsers.RowsCount - 1);
            else labelCnt.Text = "0/0";
        }

        public void ProcessKey(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                #region SHORTCUT KEYS

                case Keys.F7:
                    {
                        // Marks the key handled so the hosting form does not process the shortcut
                        // again.
                        e.Handled = true;
                        textBoxSearch.Focus();
                        textBoxSearch.SelectAll();
                        break;
                    }
                case Keys.F8:
                    {
                        e.Handled = true;
                        buttonChange.PerformClick();
                        break;
                    }
                case Keys.F9:
                    {
                        e.Handled = true;
                        buttonPass.PerformClick();
                        break;
                    }
                case Keys.F10:
                    {
                        e.Handled = true;
                        buttonNew.PerformClick();
                        break;
                    }
                #endregion
            }   // switch key
        }       // ProcessKey
        #endregion

        #region Search
        //Pretrazuje po maski
        private bool SearchForUsers(ProgressBar bar)
        {
            // Only reached if toDrawUsers is null; Init always assigns it a cloned table.
            if (toDrawUsers == null)
            {
                Owner.NotifyLabel("Nisu učitani podaci o korisnicima!");

                InformationBox.ShowDialog("Nisu učitani podaci o korisnicima!", "KORISNICI", Icons.Info);
                return false;
            }

            // The text goes into a DataTable LIKE literal, so it is escaped: an unescaped quote would
            // end the string, and a wildcard or bracket would not match itself.
            string search = ucClients.EscapeLike(textBoxSearch.Text);
            string sFilter = "";
            // The radio buttons share one group box, so exactly one is checked after a click, and
            // rbName is checked at start. With "Ma" typed and rbName checked the expression
            // becomes the name column LIKE 'Ma%', a prefix match.
            if (rbName.Checked)
                sFilter = toDrawUsers.ClNameColumn.ColumnName + " LIKE '" + search + "%'";
            else if (rbUserName.Checked)
                sFilter = toDrawUsers.ClUserNameColumn.ColumnName + " LIKE '" + search + "%'";
            else if (rbType.Checked)
                sFilter = toDrawUsers.ClTypeNameColumn.ColumnName + " LIKE '" + search + "%'";
            
            // Status is compared as a quoted string of the enum's integer value, so the list shows
            // either active or inactive users, never both.
            if(checkBoxActive.Checked)
                sFilter += " AND " + toDrawUsers.ClFkUserStatusColumn.ColumnName + " = '" + (int)UserStatus.Aktivan + "'";
            else
                sFilter += " AND " + toDrawUsers.ClFkUserStatusColumn.ColumnName + " = '" + (int)UserStatus.Neaktivan + "'";

            // The result replaces toDrawUsers, so GetSelectedUser and SelectUser(int) then search
            // only the rows now on screen.
            toDrawUsers = (DsUser.TbUsersDataTable)cData.ConvertToDataTable(dbUsers.TableUsers, sFilter, "");

            //Prikazi prilagoden pogled 
            if (toDrawUsers.Rows.Count == 0)
            {
                // An empty result still clears the grid to the header alone and resets the
                // counter, and false tells the button handlers to skip reselecting and the success
                // message.
                Grids.ClearGrid(gridUsers, UsersHeader);
                labelCnt.Text = "0/0";
                GridResize();
                return false;
            }
            else
                ReDrawControl(bar);

            return true;
        }

        private void UpdateSelectedRow(DataRow sifRow)
        {
            //Get selcted row
            RangeRegion selection = gridUsers.Selection.GetSelectionRegion();
            if (selection.Count == 0)
                return;
            // Minus one turns the grid row into a data index; a header selection gives -1 and is
            // ignored.
            int curRow = selection[0].Start.Row - 1;
            if (curRow < 0)
                return;

            // Rewrites that one grid row from the given DataRow instead of reloading the whole
            // grid.
            Grids.UpdateRow2Grid(gridUsers, sifRow, UsersHeader, gridColor, Color.White, curRow);
            gridUsers.Refresh();
        }

        //Vraca izabranog korisnika iz grida
        private DataRow GetSelectedUser()
        {
            //Prvo pronadji koji je red u grid-u selektovan
            RangeRegion selection = gridUsers.Selection.GetSelectionRegion();
            if (selection.Count == 0)
                return null;
            // Here the raw grid row is kept because it indexes the grid itself; row 0 is the
            // header and is rejected.
            int curRow = selection[0].Start.Row;
            if (curRow < 1)
                return null;

            // An ID of 0 is treated as no user.
            int sifra = (int)gridUsers[curRow, 0].Value;
            if (sifra == 0)
                return null;

            //Onda trazi sifru u bazi
            return toDrawUsers.Rows.Find(sifra);
        }

        //Pomocna funkcija za biranje jednog od sledecih korisnika u grid-u
        private void SelectUser(bool next)
        {
            RangeRegion selection = gridUsers.Selection.GetSelectionRegion();
            if (selection.Count == 0 || selection[0].Start.Row < 1)
                return;

            // countRow is the number of data rows and curRow a zero-based data index. With 5 data
            // rows (RowsCount 6) and grid row 5 selected, curRow is 4, which equals countRow - 1,
            // so Down does nothing.
            int countRow = gridUsers.RowsCount - 1;
            int curRow = selection[0].Start.Row - 1;

            if (next)
            {
                if (curRow >= countRow - 1)
                    return;
                else
                    ++curRow;
            }
            else
            {
                if (curRow <= 0)
                    return;
                else
                    --curRow;
            }

            // Scroll2Next takes the zero-based data index; the label shows it one-based.
            cData.Scroll2Next(gridUsers, curRow, true);
            labelCnt.Text = (curRow + 1).ToString() + "/" + (gridUsers.RowsCount - 1);
        }

        //Selektuj indj korisnika u grid-u
        private void SelectUser(int userID)
        {
            // Find returns null for an ID not in the filtered view, and IndexOf then gives -1,
            // which leads to the "0/0" branch.
            int index = toDrawUsers.Rows.IndexOf(toDrawUsers.Rows.Find(userID));
            if (index >= 0)
            {
                cData.Scroll2Next(gridUsers, index, true);
                labelCnt.Text = (index + 1).ToString() + "/" + (gridUsers.RowsCount - 1);
            }
            else
            {
                // Called with false for an ID outside the current filter, such as a user just
                // saved with a status the list does not show.
                cData.Scroll2Next(gridUsers, 0, false);
                labelCnt.Text = "0/0";
            }
        }
        #endregion

        #region DRAW
        //Iscrtava ga grid
        private void ReDrawControl(ProgressBar bar)
        {
            // Repaints first so the control is drawn before a possibly long grid load.
            this.Refresh();

            // The counter is set only when the load reports success; the resize below runs in
            // every case.
            if (Grids.LoadData2Grid(gridUsers, toDrawUsers, UsersHeader, gridColor, Color.White, false, bar))
            {
                if (cData.Scroll2Next(gridUsers, 0, true))
                    labelCnt.Text = "1/" + Convert.ToString(gridUsers.RowsCount - 1);
                else
                    labelCnt.Text = "0/" + Convert.ToString(gridUsers.RowsCount - 1);
            }
            GridResize();
        }

        public void GridResize() //Defines new size for Grid
        {
            // Grid height is the gap between the bottom of the counter label and the top of the
            // bottom buttons, less a 12 pixel margin. With the designer layout this is 633 - (84 +
            // 16) - 12 = 521.
            int GridHeight;
            //Defines new Grid size
            GridHeight = buttonChange.Location.Y - (labelCnt.Location.Y + labelCnt.Height) - 12;
            //Auto sizes grid columns
            Grids.AutoSizeGridColumns(UsersHeader, gridUsers, GridHeight);
        }
        #endregion

        #region Events
        private void Selection_FocusRowEntered(object sender, RowEventArgs e)
        {
            string rowsCount = Convert.ToString(gridUsers.RowsCount - 1);
            // e.Row is a grid row with the header at 0, so the first data row shows as "1/N".
            labelCnt.Text = e.Row + "/" + rowsCount;
        }
        #endregion

        #region Handle Buttons
        //Pretraga preko tastature
        private void textBoxSearch_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    // Up and Down move the grid selection while focus stays in the search box.
                    case Keys.Up:
                        SelectUser(false);
                        break;
                    case Keys.Down:
                        SelectUser(true);
                        break;
                    case Keys.Enter:
                        {
                            // Enter on an empty box does nothing; the refresh button is the way to
                            // list everyone again.
                            if (textBoxSearch.Text.Length > 0)
                            {
                                Progress.Value = 0;
                                Progress.Visible = true;
                                SearchForUsers(Progress);
                                textBoxSearch.SelectAll();
                            }
                            break;
                        }
                    case Keys.Right:
                        break;  //Da ne pomera selekciju u grid-u
                } //switch
            }
            catch (Exception fatal)
            {
                m_log.Error(fatal.GetType() + "\n" + fatal.Message + "\n" + fatal.StackTrace);
                InformationBox.ShowDialog(fatal.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                // Runs for every key, including arrows and keys with no case.
                Progress.Visible = false;
            } //finally
        }

        //Izmena korisnika
        private void buttonChange_Click(object sender, EventArgs e)
        {
            try
            {
                // Owner controls stay disabled while the modal form is open; the finally block
                // turns them back on, also after the early returns.
                Owner.onControlEnable(false);

                //Nadji selektovani row
                DataRow mySelRow = this.GetSelectedUser();
                if (mySelRow == null)
                {
                    InformationBox.ShowDialog("Korisnik nije pronađen!", "GREŠKA", Icons.Error);
                    return;
                }

                // nalog is the object the edit form works on; it is passed by ref to UpdateUser
                // once the form returns OK.
                cUser nalog = tbUsers.Row2User(mySelRow as DsUser.TbUsersRow);
                FmUser f = new FmUser(dbUsers, nalog);
                DialogResult DR = f.ShowDialog();
                f.Dispose();
                // Repaints the area left behind by the closed dialog before saving.
                this.Refresh();

                if (DR != DialogResult.OK)
                    return;

                //Update operation
                Progress.Value = 0;
                Progress.Visible = true;

                dbUsers.UpdateUser(ref nalog);

                //Preuzmi korisnike iz keša
                toDrawUsers = dbUsers.TableUsers;

                //Azuriri grid
                if (SearchForUsers(Progress))
                {
                    // Reselects by the ID held in nalog after UpdateUser, so the edited user stays
                    // highlighted if it still matches the filter.
                    this.SelectUser(nalog.ID);
                    Owner.NotifyLabel("Podaci o korisniku su uspešno izmenjeni!");

                    InformationBox.ShowDialog("Podaci o korisniku su uspešno izmenjeni!", "KORISNICI", Icons.Info);
                }
            }
            catch (Exception fatal)
            {
                m_log.Error(fatal.GetType() + "\n" + fatal.Message + "\n" + fatal.StackTrace);
                Owner.NotifyLabel(fatal.Message);
                InformationBox.ShowDialog(fatal.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Progress.Visible = false;
                Owner.onControlEnable(true);
                textBoxSearch.Focus();
                textBoxSearch.SelectAll();
            }
        }

        //Promeni loziku
        private void buttonPass_Click(object sender, EventArgs e)
        {
            try
            {
                Owner.onControlEnable(false);

                //Nadji selektovani row
                DataRow mySelRow = this.GetSelectedUser();
                if (mySelRow == null)
                {
                    InformationBox.ShowDialog("Korisnik nije pronađen!", "GREŠKA", Icons.Error);
                    return;
                }

                cUser nalog = tbUsers.Row2User(mySelRow as DsUser.TbUsersRow);
                // The password form gets only the user object; the save below goes through the
                // same UpdateUser call as a normal edit.
                FmChangePass f = new FmChangePass(nalog);
                DialogResult DR = f.ShowDialog();
                f.Dispose();
                this.Refresh();

                if (DR != DialogResult.OK)
                    return;

                //Update operation
                Progress.Value = 0;
                Progress.Visible = true;

                dbUsers.UpdateUser(ref nalog);

                //Preuzmi korisnike iz keša
                toDrawUsers = dbUsers.TableUsers;

                //Azuriri grid
                if (SearchForUsers(Progress))
                {
                    this.SelectUser(nalog.ID);
                    Owner.NotifyLabel("Lozinka za korisnika " + nalog.UserName + " je uspešno izmenjena.");

                    InformationBox.ShowDialog("Lozinka za korisnika " + nalog.UserName + " je uspešno izmenjena.", "KORISNICI", Icons.Info);
                }
            }
            catch (Exception fatal)
            {
                m_log.Error(fatal.GetType() + "\n" + fatal.Message + "\n" + fatal.StackTrace);
                Owner.NotifyLabel(fatal.Message);
                InformationBox.ShowDialog(fatal.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Progress.Visible = false;
                Owner.onControlEnable(true);
                textBoxSearch.Focus();
                textBoxSearch.SelectAll();
            }
        }

        //Dodaj korisnika
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                Owner.onControlEnable(false);
                // With the false argument the form is opened with no existing user, for entering a
                // new one.
                FmUser f = new FmUser(dbUsers, false);
                DialogResult DR = f.ShowDialog();
                if (DR != DialogResult.OK)
                {
                    f.Dispose();
                    return;
                }

                Progress.Value = 0;
                Progress.Visible = true;
                this.Refresh();

                //Insert operation
                cUser nalog = f.GetControlData();
                f.Dispose();
                // UpdateUser also performs the insert; nalog's ID after this call is what
                // SelectUser uses below.
                dbUsers.UpdateUser(ref nalog);

                //Preuzmi korisnike iz keša
                toDrawUsers = dbUsers.TableUsers;

                //Ponovo filtriraj korisnike iz keša
                if (SearchForUsers(Progress))
                {
                    this.SelectUser(nalog.ID);
                    Owner.NotifyLabel("Podaci o novom korisniku su uspešno sačuvani!");

                    InformationBox.ShowDialog("Podaci o novom Korisniku su uspešno sačuvani!", "ARTIKLI", Icons.Info);
                }
            }
            catch (Exception fatal)
            {
                m_log.Error(fatal.GetType() + "\n" + fatal.Message + "\n" + fatal.StackTrace);
                Owner.NotifyLabel(fatal.Message);
                InformationBox.ShowDialog(fatal.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Owner.onControlEnable(true);
                Progress.Visible = false;
                textBoxSearch.Focus();
                textBoxSearch.SelectAll();
            }
        }

        //Osvezi pregled
        private void buttonClear_Click(object sender, EventArgs e)
        {
            try
            {
                Progress.Value = 0;
                Progress.Visible = true;
                // Clearing the text widens the filter to every user of the chosen status, as in
                // LoadControl.
                textBoxSearch.Text = "";

                Owner.onControlEnable(false);
                toDrawUsers = dbUsers.TableUsers;
                SearchForUsers(Progress);
            }
            catch (Exception fatal)
            {
                m_log.Error(fatal.GetType() + "\n" + fatal.Message + "\n" + fatal.StackTrace);
                InformationBox.ShowDialog(fatal.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Owner.onControlEnable(true);
                Progress.Visible = false;
                textBoxSearch.Focus();
            }             
        }
        #endregion

        //Izabere korisnika za izmenu
        private void gridUsers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Ignores double clicks within one default row height of the top, where the header row
            // sits, so only data rows open the edit form.
            if (e.Y < gridUsers.DefaultHeight) return;
            buttonChange.PerformClick();
        }

        private void checkBoxActive_CheckedChanged(object sender, EventArgs e)
        {
            // In the designer, Checked is set before this handler is attached, so it first runs on
            // a user click, after Init has supplied Owner and Progress.
            if (checkBoxActive.Checked)
                gridColor = Color.PeachPuff;
            else
                gridColor = Color.LightGray;
            
            //Osvezi filter
            buttonClear.PerformClick();
        }

        private void ucUsers_Resize(object sender, EventArgs e)
        {
            // Recomputes column widths when the control's size changes.
            GridResize();
        }  
    } //Control
} //ThermalSeller
