/*
 * Shows the tables from a sale's TablesToShow in a SourceGrid as a modal picker and hands the
 * chosen table id back through SelectedTable. Init fills the grid, selects the first data row and
 * puts focus in the filter box. Because the grid hands focus back to that box, keyboard input goes
 * through textBoxFilter_PreviewKeyDown: Up and Down move the selection, and Enter either looks up
 * a typed id or confirms the highlighted row. Confirming stores the id and then sets DialogResult
 * to OK; F5 or a double-click confirm, while F1 or the inherited Escape handling cancel. Init must
 * run before any search, since Search reads m_source.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using SourceGrid;
using Pos.Data;
using Pos.Define;

namespace ThermalSeller
{
    public partial class FmTables : FrmBase
    {
        static private log4net.ILog m_log = log4net.LogManager.GetLogger( typeof( FmTables ) );
        //
        // Internal storage
        DsSale.TbBenchShowDataTable m_source;      // Table source
        /// <summary>
        /// Id returned to the caller; it stays 0 until a confirm and is reset to 0 after a failed
        /// typed search.
        /// </summary>
        int              m_selected_id;
        //
        // Constructor
        //
        public FmTables()
        {
            InitializeComponent();
            m_selected_id = 0;
            gridTables.SelectionMode = SourceGrid.GridSelectionMode.Row;
            // With single-row selection, region[0] in the confirm handlers is the one highlighted
            // row.
            gridTables.Selection.EnableMultiSelection = false;
            //
            // Set header + properties
            //
            DsSale.TbBenchShowDataTable ta = new DsSale.TbBenchShowDataTable();
            tableHeader = new GridHeader();
            tableHeader.ToolTip = true;
            // The id must stay the first column, because the confirm paths read grid column 0 and
            // parse it as an int.
            tableHeader.AddColumn( new HeaderCellColumn( ta.ClIDColumn.ColumnName, "Id", 20, false ) );
            tableHeader.AddColumn( new HeaderCellColumn( ta.ClNameColumn.ColumnName, "Naziv", 250 ) );
            tableHeader.AddColumn( new HeaderShowColumn(ta.ClAmountColumn.ColumnName, "Iznos", 300, 2 ) );
        }

        /// <summary>
        /// Init table list with current user session tables
        /// </summary>
        public void Init( cSale cSale )
        {
            // Kept so Search can look up typed ids with FindByClID.
            m_source = cSale.TablesToShow;
            if( Grids.LoadData2Grid( gridTables, m_source, tableHeader, Color.Honeydew, Color.White, false ) )
            {
                // Scroll2Next takes a zero-based data-row index (see SelectItem), so 0 is the
                // first row under the header; RowsCount - 1 leaves out the header, e.g. 5 tables
                // give RowsCount 6 and "0/5".
                cData.Scroll2Next( gridTables, 0, true );
                labelCnt.Text = "0/" + Convert.ToString( gridTables.RowsCount - 1 );
            }
            // Sizing and focus run even when loading the data fails.
            GridResize();
            textBoxFilter.Text = "";
            ActiveControl = textBoxFilter;
            textBoxFilter.Focus();
        }
        //
        // Report selected table
        //
        public int SelectedTable
        {
            get
            {
                return m_selected_id;
            }
        }
        //
        // Double click on a table acts as confirm
        //
        private void gridTables_MouseDoubleClick( object sender, MouseEventArgs e )
        {
            buttonNext.PerformClick();
        }
        //
        // Next, return selected
        //
        private void buttonNext_Click( object sender, EventArgs e )
        {
            SourceGrid.RangeRegion region = gridTables.Selection.GetSelectionRegion();
            // Grid row 0 is the header, so nothing happens if no row or only the header is
            // selected.
            if( region.Count == 0 || region[ 0 ].Start.Row < 1 )
                return;
            int gridRow = region[ 0 ].Start.Row;
            m_selected_id = int.Parse( gridTables[ gridRow, 0 ].Value.ToString() );
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        //
        // Exit
        //
        private void buttonExit_Click( object sender, EventArgs e )
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        //
        // Search
        private void textBoxFilter_PreviewKeyDown( object sender, PreviewKeyDownEventArgs e )
        {
            if( e.KeyCode == Keys.Up )
            {
                // Clearing the filter on arrow keys means a later Enter confirms the highlighted
                // row instead of searching.
                textBoxFilter.Text = "";
                SelectItem( false );
            }
            else
                if( e.KeyCode == Keys.Down )
                {
                    textBoxFilter.Text = "";
                    SelectItem( true );
                }
                else
                    if( e.KeyCode == Keys.Return )
                    {
                        if( textBoxFilter.Text.Length > 0 )
                        {
                            m_selected_id = Search();
                            // Search gives -1 for text that is not a number or an unknown id, so
                            // only a positive id closes the dialog.
                            if( m_selected_id > 0 )
                                DialogResult = System.Windows.Forms.DialogResult.OK;
                            else
                            {
                                m_selected_id = 0;
                                textBoxFilter.Text = "";
                            }
                        }
                        else
                        {
                            // With an empty filter, Enter confirms the selected row in the same
                            // way as buttonNext_Click.
                            SourceGrid.RangeRegion region = gridTables.Selection.GetSelectionRegion();
                            if( region.Count == 0 || region[ 0 ].Start.Row < 1 )
                                return;
                            int gridRow = region[ 0 ].Start.Row;
                            m_selected_id = int.Parse( gridTables[ gridRow, 0 ].Value.ToString() );
                            DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                    }
        }
        //
        // Grid on enter -> control should be in textBox
        //
        private void gridTables_Enter( object sender, EventArgs e )
        {
            // Sends focus back so arrow keys and Enter keep reaching the filter box handler.
            ActiveControl = textBoxFilter;
            textBoxFilter.Focus();
        }
        //
        // Next or prev item
        //
        private void SelectItem( bool next )
        {
            SourceGrid.RangeRegion region = gridTables.Selection.GetSelectionRegion();
            if( region.Count == 0 || region[ 0 ].Start.Row < 1 )
                return;
            int nRows = gridTables.RowsCount - 1;
            // Turns the grid row into a zero-based data index: with 5 tables nRows is 5, and grid
            // row 5 becomes index 4, which equals nRows - 1, so Down stops there; grid row 1
            // becomes index 0, so Up stops there.
            int gridRow = region[ 0 ].Start.Row - 1;
            if( next )
            {
                if( gridRow >= nRows - 1 )              // 0 RowCount is header
                    return;
                gridRow++;
            }
            else
            {
                if( gridRow <= 0 )
                    return;
                gridRow--;
            }
            cData.Scroll2Next( gridTables, gridRow, true );
            // Shows a one-based position, e.g. index 2 of 5 tables shows "3/5".
            labelCnt.Text = ( gridRow + 1 ).ToString() + "/" + ( gridTables.RowsCount - 1 ).ToString();
        }
        //
        // Resize grid control
        //
        private void GridResize()
        {
            // Fills the space between the bottom of the count label and the top of the buttons,
            // less a 12 px margin; with the designer sizes that is 418 - (18 + 13) - 12 = 375.
            int gridHeight = buttonExit.Location.Y - ( labelCnt.Location.Y + labelCnt.Height ) - 12;
            Grids.AutoSizeGridColumns( tableHeader, gridTables, gridHeight );
        }
        //
        // Perform search
        //
        private int Search()
        {
            Refresh();
            int table_id = 0;
            //
            // Table_id should be integer
            //
            bool ok = int.TryParse( textBoxFilter.Text, out table_id );
            if( !ok )
                return -1;
            //
            // Search in data source
            //
            DsSale.TbBenchShowRow foundRow = m_source.FindByClID( table_id );
            // FindByClID gives null when no row has that id, and that case becomes -1 below.
            if( foundRow != null )
                return table_id;
            else
                return -1;
        }
        /// <summary>
        /// Check for key down
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 256 is WM_KEYDOWN; only F5 and F1 are handled here, and every other key goes to
            // FrmBase, which handles Escape.
            if (msg.Msg == 256)
            {
                if (keyData == Keys.F5)
                {
                    buttonNext.PerformClick();
                    return true;
                }
                else
                {
                    if (keyData == Keys.F1)
                    {
                        buttonExit.PerformClick();
                        return true;
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

    }
}
