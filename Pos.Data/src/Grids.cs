/*
 * Fills SourceGrid grids from GridHeader column definitions and DataTable rows, and sizes their
 * columns and height. ClearGrid and LoadData2Grid build the same single fixed header row 0 from
 * the header's titles, widths, visibility and colours. LoadData2Grid then adds one grid row per
 * table row at index i + 1 and builds each cell according to the column's ColumnType.
 * UpdateRow2Grid rebuilds the cells of one existing data row with the same per-type rules, so
 * changes to one must be mirrored in the other. AutoSizeGridColumns scales the header's default
 * widths to the grid's usable width and can fit the height to whole rows, keeping the last applied
 * height in static state shared by all grids.
 */
namespace Pos.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using SourceGrid;
    using SourceGrid.Cells;
    using SourceGrid.Cells.Controllers;
    using SourceGrid.Cells.Virtual;
    using InfoBox;
    public static class Grids
    {
        /// <summary>
        /// Leaves the grid holding only the header row. The header is built as in LoadData2Grid,
        /// except that sorting is always off, and no data rows are added, so an empty grid still
        /// shows its columns.
        /// </summary>
        public static void ClearGrid(Grid Grid, GridHeader ColumnsHeader)
        {
            try
            {
                // Existing rows are removed first so that a repeated call does not stack header
                // rows. FixedRows = 1 then keeps row 0 pinned as the header while the grid
                // scrolls.
                Grid.Rows.Clear();
                Grid.SuspendLayout();
                Grid.FixedRows = 1;
                Grid.Rows.Insert(0);

                Grid.BorderStyle = BorderStyle.Fixed3D;

                // A single view object styles every header cell: the header font made bold,
                // centred text, and the header's fore and back colours.
                SourceGrid.Cells.Views.ColumnHeader headerLook = new SourceGrid.Cells.Views.ColumnHeader();
                headerLook.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
                headerLook.Font = new System.Drawing.Font(ColumnsHeader.Font, System.Drawing.FontStyle.Bold);
                headerLook.ForeColor = ColumnsHeader.ForeColor;
                headerLook.BackColor = ColumnsHeader.BackColor;

                //colonne
                int nbCols = Grid.ColumnsCount = ColumnsHeader.ColumnCount;
                int colwidth = 0;
                string colname = "";
                string coltitle = "";
                //intestazioni
                for (int i = 0; i < nbCols; i++)
                {
                    colname = ColumnsHeader[i].ColumnName;
                    coltitle = ColumnsHeader[i].ColumnTittle;
                    colwidth = ColumnsHeader[i].Width;

                    SourceGrid.Cells.ColumnHeader colh = new SourceGrid.Cells.ColumnHeader(coltitle);
                    colh.AutomaticSortEnabled = false;
                    colh.ResizeEnabled = false;
                    // Auto-sizing is turned off so that the width taken from the header stays as
                    // set. Hidden columns still get a width and keep their index, so grid column i
                    // always corresponds to ColumnsHeader[i].
                    Grid.Columns[i].AutoSizeMode = SourceGrid.AutoSizeMode.None;
                    Grid.Columns[i].Width = colwidth;
                    Grid.Columns[i].Visible = ColumnsHeader[i].isVisible;
                    Grid[0, i] = colh;

                    // The view is assigned after the cell is stored, because it is set on whatever
                    // cell now sits at [0, i].
                    Grid[0, i].View = headerLook;
                }
            }
            catch (Exception ex)
            {
                // On any failure the grid is emptied, including a partly built header. The
                // exception is logged with its type, message and stack trace, and the message is
                // shown in a dialog. Nothing is rethrown, so the caller cannot tell that the call
                // failed.
                Grid.Rows.Clear();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                // Runs whether or not the build failed. It balances the SuspendLayout call above
                // so the grid lays out and repaints once at the end.
                Grid.ResumeLayout();
            }

        }
        /// <summary>
        /// Returns false at once, without touching the grid, when the grid, table or header is
        /// null. Returns true only when every table row has been built. Any failure inside the try
        /// block ends in the catch block, which empties the grid and leaves the result false. The
        /// progress bar is set to 0 at the start and reset to 0 in finally.
        /// </summary>
        public static bool LoadData2Grid(Grid Grid, DataTable dataTable, GridHeader ColumnsHeader, Color FirstRowColor, Color SecondRowColor, bool SortEnabled, ProgressBar progress)
        {
            if (dataTable == null || Grid == null || ColumnsHeader == null)
            {
                return false;
            }
            bool result = false;

            try
            {
                progress.Value = 0;
                Grid.Rows.Clear();
                Grid.SuspendLayout();

                // One instance is shared as the Value of every Image and MultiImage cell built in
                // this call.
                dummySort dummysort = new dummySort();
                Grid.FixedRows = 1;
                Grid.Rows.Insert(0);

                Grid.BorderStyle = BorderStyle.Fixed3D;

                SourceGrid.Cells.Views.ColumnHeader headerLook = new SourceGrid.Cells.Views.ColumnHeader();
                headerLook.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
                headerLook.Font = new System.Drawing.Font(ColumnsHeader.Font, System.Drawing.FontStyle.Bold);
                headerLook.ForeColor = ColumnsHeader.ForeColor;
                headerLook.BackColor = ColumnsHeader.BackColor;

                //redovi podataka
                int nbRows = dataTable.Rows.Count;
                //kolone
                int nbCols = Grid.ColumnsCount = ColumnsHeader.ColumnCount;
                List<Color> colorlist = new List<Color>();
                int colwidth = 0;
                bool colsort = false;
                string colname = "";
                string coltitle = "";
                Color colcolor = Color.Empty;
                Font colfont = ColumnsHeader.Font;
                //intestazioni

                for (int i = 0; i < nbCols; i++)
                {
                    colsort = ColumnsHeader[i].isSortable;
                    colname = ColumnsHeader[i].ColumnName;
                    coltitle = ColumnsHeader[i].ColumnTittle;
                    colwidth = ColumnsHeader[i].Width;
                    colcolor = ColumnsHeader[i].BackColor;
                    colorlist.Add(colcolor);
                    SourceGrid.Cells.ColumnHeader colh = new SourceGrid.Cells.ColumnHeader(coltitle);
                    // A column is sortable only when the caller's SortEnabled and the column's
                    // isSortable are both true. For example, SortEnabled false turns sorting off
                    // on every column, whatever isSortable says.
                    colh.AutomaticSortEnabled = SortEnabled ? colsort : false;
                    colh.ResizeEnabled = false;
                    Grid.Columns[i].AutoSizeMode = SourceGrid.AutoSizeMode.None;
                    Grid.Columns[i].Width = colwidth;
                    Grid.Columns[i].Visible = ColumnsHeader[i].isVisible;
                    Grid[0, i] = colh;

                    Grid[0, i].View = headerLook;
                }

                SourceGrid.Cells.Views.ViewBase dataformat;
                ColumnType coltype = ColumnType.None;
                Color Alternate1, Alternate2;
                DevAge.Drawing.ContentAlignment align;

                // Table row i goes to grid row i + 1 because row 0 holds the header. Cells are
                // read from the table by the header's ColumnName, so a header column whose name is
                // not in the table makes the lookup throw and the whole load fail.
                for (int i = 0; i < nbRows; i++)
                {
                    Grid.Rows.Insert(i + 1);

                    for (int j = 0; j < nbCols; j++)
                    {
                        colname = ColumnsHeader[j].ColumnName;
                        coltype = ColumnsHeader[j].Type;
                        align = ColumnsHeader[j].Alignment;
                        coltitle = ColumnsHeader[j].ColumnTittle;
                        // Passing Color.Empty for either row colour means that colour falls back
                        // to the column's own BackColor. For example, an empty FirstRowColor with
                        // a set SecondRowColor gives CellBackColorAlternate the column colour and
                        // the given colour as its pair.
                        Alternate1 = FirstRowColor == Color.Empty ? ColumnsHeader[j].BackColor : FirstRowColor;
                        Alternate2 = SecondRowColor == Color.Empty ? ColumnsHeader[j].BackColor : SecondRowColor;

                        // Each cell gets a newly created cell and view. The ColumnType also
                        // decides which header subclass ColumnsHeader[j] is cast to, so an Image,
                        // MultiImage, CheckBox or Show column whose header object is not of the
                        // matching subclass throws InvalidCastException.
                        switch (coltype)
                        {
                            //tipo: RedniBr
                            case ColumnType.Order:
                                dataformat = new CellBackColorAlternate(Alternate1, Alternate2)
                                {
                                    Font = colfont,
                                    ForeColor = ColumnsHeader[j].ForeColor,
                                    TextAlignment = align
                                };
                                // The Order column shows the zero-based table index, not a value
                                // from the table, so the first data row displays 0. Its tooltip
                                // needs both the header-wide ToolTip flag and a visible column.
                                Cell RedniBr = new Cell(i, typeof(int));
                                if (ColumnsHeader.ToolTip && ColumnsHeader[j].isVisible)
                                {
                                    SourceGrid.Cells.Controllers.ToolTipText tooltip = new SourceGrid.Cells.Controllers.ToolTipText();
                                    tooltip.ToolTipTitle = coltitle;
                                    tooltip.ToolTipIcon = ToolTipIcon.Info;
                                    tooltip.IsBalloon = false;
                                    RedniBr.ToolTipText = RedniBr.Value.ToString();
                                    RedniBr.AddController(tooltip);
                                }
                                Grid[i + 1, j] = RedniBr;
                                Grid[i + 1, j].View = dataformat;
                                break;
                            //tipe: Image
                            case ColumnType.Image:
                                HeaderImageColumn imgsgl = (HeaderImageColumn)ColumnsHeader[j];
                                object data = dataTable.Rows[i][colname];
                                // DBNull is read as 0 before toDraw decides whether to draw. Any
                                // other value must be a boxed int, otherwise the cast throws and
                                // the load fails.
                                int dataInt = data == System.DBNull.Value ? 0 : (int)dataTable.Rows[i][colname];
                                bool draw = imgsgl.toDraw(dataInt);
                                Cell imgsngl = new Cell();
                                // A drawn cell gets the configured image, that image's Tag and the
                                // shared sort placeholder. An undrawn cell has no image and no
                                // tooltip, only the Tag of GridImages.None.
                                if (draw)
                                {
                                    cImage image = imgsgl.Image;
                                    imgsngl.Image = image.Image;
                                    imgsngl.Value = dummysort;
                                    imgsngl.Tag = image.Tag;
                                    // This tooltip depends on the column's own ToolTipText being
                                    // non-empty, not on the header-wide ToolTip flag used by the
                                    // text columns. The text is the same on every row.
                                    if (!imgsgl.ToolTipText.Equals(string.Empty))
                                    {
                                        SourceGrid.Cells.Controllers.ToolTipText tooltip = new SourceGrid.Cells.Controllers.ToolTipText();
                                        tooltip.ToolTipTitle = coltitle;
                                        tooltip.ToolTipIcon = ToolTipIcon.Info;
                                        tooltip.IsBalloon = false;
                                        imgsngl.ToolTipText = imgsgl.ToolTipText;
                                        imgsngl.AddController(tooltip);
                                    }
                                }
                                else
                                {
                                    imgsngl.Tag = GridImages.None.Tag;
                                }
                                dataformat = new CellBackColorAlternate(Alternate1, Alternate2)
                                {
                                    ImageAlignment = align
                                };
                                Grid[i + 1, j] = imgsngl;
                                Grid[i + 1, j].View = dataformat;
                                break;
                            case ColumnType.MultiImage:
                                HeaderMultiImageColumn imgmlt = (HeaderMultiImageColumn)ColumnsHeader[j];
                                // The column value, converted to a string, is used as an image
                                // name and looked up in GridImages. An unknown name falls back to
                                // GridImages.None, so the cell still gets that entry's tag and
                                // image.
                                string name = dataTable.Rows[i][imgmlt.ColumnName].ToString();
                                cImage cimager = GridImages.FindByName(name);
                                if (cimager == null)
                                {
                                    cimager = GridImages.None;
                                }
                                Cell imgmltr = new Cell();
                                imgmltr.Tag = cimager.Tag;
                                imgmltr.Image = cimager.Image;
                                imgmltr.Value = dummysort;
                                // The tooltip text is read per row from a second table column
                                // named by ToolTipColumnName. The tooltip is added whenever that
                                // name is non-empty, regardless of the header-wide ToolTip flag.
                                if (!imgmlt.ToolTipColumnName.Equals(string.Empty))
                                {
                                    SourceGrid.Cells.Controllers.ToolTipText tooltip = new SourceGrid.Cells.Controllers.ToolTipText();
                                    tooltip.ToolTipTitle = coltitle;
                                    tooltip.ToolTipIcon = ToolTipIcon.Info;
                                    tooltip.IsBalloon = false;
                                    imgmltr.ToolTipText = dataTable.Rows[i][imgmlt.ToolTipColumnName].ToString();
                                    imgmltr.AddController(tooltip);
                                }
                                dataformat = new CellBackColorAlternate(Alternate1, Alternate2)
                                {
                                    ImageAlignment = align
                                };
                                Grid[i + 1, j] = imgmltr;
                                Grid[i + 1, j].View = dataformat;
                                break;
                            //tipe: CheckBox
                            case ColumnType.CheckBox:
                                CheckBoxBackColorAlternate cbalt = new CheckBoxBackColorAlternate(Alternate1, Alternate2);
                                cbalt.CheckBoxAlignment = align;
                                HeaderCheckBoxColumn chcol = (HeaderCheckBoxColumn)ColumnsHeader[j];
                                object checkData = dataTable.Rows[i][colname];
                                // Uses the same rule as the Image column: DBNull counts as 0, and
                                // anything else must be a boxed int. SetChecked then maps that
                                // number to the initial checked state.
                                int checkDataInt = checkData == System.DBNull.Value ? 0 : (int)dataTable.Rows[i][colname];
                                bool setchecked = chcol.SetChecked(checkDataInt);
                                SourceGrid.Cells.CheckBox cb = new SourceGrid.Cells.CheckBox("", setchecked);
                                // Tag records the initial state as 1 for checked and 0 for
                                // unchecked, next to the checkbox's own value.
                                cb.Tag = setchecked ? 1 : 0;
                                Grid[i + 1, j] = cb;
                                Grid[i + 1, j].View = cbalt;
                                break;
                            //tipe: Show
                            case ColumnType.Show:
                                HeaderShowColumn hsc = (HeaderShowColumn)ColumnsHeader[j];
                                dataformat = new CellBackColorAlternate(Alternate1, Alternate2)
                                {
                                    Font = colfont,
                                    ForeColor = ColumnsHeader[j].ForeColor,
                                    TextAlignment = align
                                };
                                // Both the cell and its tooltip show the text returned by
                                // cData.MaskObject for the column's Position, never the raw table
                                // value.
                                string maskedText = cData.MaskObject(dataTable.Rows[i][colname], hsc.Position);
                                Cell showText = new Cell(maskedText);
                                if (ColumnsHeader.ToolTip)
                                {
                                    SourceGrid.Cells.Controllers.ToolTipText tooltip = new SourceGrid.Cells.Controllers.ToolTipText();
                                    tooltip.ToolTipTitle = coltitle;
                                    tooltip.ToolTipIcon = ToolTipIcon.Info;
                                    tooltip.IsBalloon = false;
                                    showText.ToolTipText = maskedText;
                                    showText.AddController(tooltip);
                                }
                                Grid[i + 1, j] = showText;
                                Grid[i + 1, j].View = dataformat;
                                break;
                            //tipe: ostali self
                            default:
                                dataformat = new CellBackColorAlternate(Alternate1, Alternate2)
                                {
                                    Font = colfont,
                                    ForeColor = ColumnsHeader[j].ForeColor,
                                    TextAlignment = align
                                };
                                // All remaining types show the raw table value as the cell value.
                                // The tooltip uses that value's ToString() form.
                                object cellValue = dataTable.Rows[i][colname];
                                Cell normalText = new Cell(cellValue);
                                if (ColumnsHeader.ToolTip)
                                {
                                    SourceGrid.Cells.Controllers.ToolTipText tooltip = new SourceGrid.Cells.Controllers.ToolTipText();
                                    tooltip.ToolTipTitle = coltitle;
                                    tooltip.ToolTipIcon = ToolTipIcon.Info;
                                    tooltip.IsBalloon = false;
                                    normalText.ToolTipText = cellValue.ToString();
                                    normalText.AddController(tooltip);
                                }
                                Grid[i + 1, j] = normalText;
                                Grid[i + 1, j].View = dataformat;
                                break;
                        }
                        // Any cell that comes with an editor has editing switched off, so the
                        // loaded grid is display-only whatever the column type.
                        if (Grid[i + 1, j].Editor != null)
                        {
                            Grid[i + 1, j].Editor.EditableMode = SourceGrid.EditableMode.None;
                        }
                    }
                    // Progress is set to 100 * i / nbRows after row i is built. With 4 rows it
                    // steps 0, 25, 50, 75, and finally resets it to 0.
                    cData.SetProgressBar(progress, (100 * i) / nbRows);
                }
                result = true;
            }
            catch (Exception ex)
            {
                // As in ClearGrid, a failure anywhere leaves the grid with no rows at all, header
                // included, and the method then returns false.
                Grid.Rows.Clear();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Grid.ResumeLayout();
                progress.Value = 0;
            }
            return result;
        }
        /// <summary>
        /// Overload for callers without a progress bar. Updates go to a new ProgressBar that is
        /// never placed on a form, so nothing visible changes.
        /// </summary>
        public static bool LoadData2Grid(Grid Grid, DataTable dataTable, GridHeader ColumnsHeader, Color FirstRowColor, Color SecondRowColor, bool SortEnabled)
        {
            ProgressBar progress = new ProgressBar();
            return Grids.LoadData2Grid(Grid, dataTable, ColumnsHeader, FirstRowColor, SecondRowColor, SortEnabled, progress);
        }
        /// <summary>
        /// Rebuilds every cell of data row GridRowIndex, which is grid row GridRowIndex + 1, from
        /// one DataRow using the same per-type rules as LoadData2Grid. It neither inserts rows nor
        /// rebuilds the header, so the row is expected to exist already. Unlike LoadData2Grid it
        /// makes no null checks. A failure clears the whole grid, not just this row, and returns
        /// false.
        /// </summary>
        public static bool UpdateRow2Grid(Grid Grid, DataRow Data, GridHeader ColumnsHeader, Color FirstRowColor, Color SecondRowColor, int GridRowIndex)
        {
            bool result = false;
            try
            {
                Grid.SuspendLayout();
                Grid.BorderStyle = BorderStyle.Fixed3D;
                dummySort dummysort = new dummySort();

                //intestazioni
                string colname = "";
                string coltitle = "";
                ColumnType coltype = ColumnType.None;
                // The column count is set again from the header. With the same header that was
                // used for the load, this leaves the column layout as it was.
                int nbCols = Grid.ColumnsCount = ColumnsHeader.ColumnCount;
                Font colfont = ColumnsHeader.Font;
                Color Alternate1, Alternate2;
                DevAge.Drawing.ContentAlignment align;

                for (int i = 0; i < nbCols; i++)
                {
                    coltype = ColumnsHeader[i].Type;
                    colname = ColumnsHeader[i].ColumnName;
                    coltitle = ColumnsHeader[i].ColumnTittle;
                    align = ColumnsHeader[i].Alignment;
                    Alternate1 = FirstRowColor == Color.Empty ? ColumnsHeader[i].BackColor : FirstRowColor;
                    Alternate2 = SecondRowColor == Color.Empty ? ColumnsHeader[i].BackColor : SecondRowColor;
                    SourceGrid.Cells.Views.ViewBase dataformat;
                    switch (coltype)
                    {
                        //tipo: RedniBr
                        case ColumnType.Order:
                            dataformat = new CellBackColorAlternate(Alternate1, Alternate2)
                            {
                                Font = colfont,
                                ForeColor = ColumnsHeader[i].ForeColor,
                                TextAlignment = align
                            };
                            // The Order cell receives GridRowIndex, the same zero-based number
                            // LoadData2Grid gave this row, so an updated row keeps its displayed
                            // number.
                            Cell RedniBr = new Cell(GridRowIndex, typeof(int));
                            if (ColumnsHeader.ToolTip && ColumnsHeader[i].isVisible)
                            {
                                SourceGrid.Cells.Controllers.ToolTipText tooltip = new SourceGrid.Cells.Controllers.ToolTipText();
                                tooltip.ToolTipTitle = coltitle;
                                tooltip.ToolTipIcon = ToolTipIcon.Info;
                                tooltip.IsBalloon = false;
                                RedniBr.ToolTipText = GridRowIndex.ToString();
                                RedniBr.AddController(tooltip);
                            }
                            Grid[GridRowIndex + 1, i] = RedniBr;
                            Grid[GridRowIndex + 1, i].View = dataformat;
                            break;
                        //tipo: Image
                        case ColumnType.Image:
                            HeaderImageColumn imgsgl = (HeaderImageColumn)ColumnsHeader[i];
                            object data = Data[colname];
                            // Same rule as the load: DBNull reads as 0, and any other value must
                            // be a boxed int or the cast throws.
                            int dataInt = data == System.DBNull.Value ? 0 : (int)Data[colname];
                            bool draw = imgsgl.toDraw(dataInt);
                            Cell imgsngl = new Cell();
                            if (draw)
                            {
                                cImage image = imgsgl.Image;
                                imgsngl.Image = image.Image;
                                imgsngl.Tag = image.Tag;
                                imgsngl.Value = dummysort;
                                if (!imgsgl.ToolTipText.Equals(string.Empty))
                                {
                                    SourceGrid.Cells.Controllers.ToolTipText tooltip = new SourceGrid.Cells.Controllers.ToolTipText();
                                    tooltip.ToolTipTitle = coltitle;
                                    tooltip.ToolTipIcon = ToolTipIcon.Info;
                                    tooltip.IsBalloon = false;
                                    imgsngl.ToolTipText = imgsgl.ToolTipText;
                                    imgsngl.AddController(tooltip);
                                }
                            }
                            else
                            {
                                imgsngl.Tag = GridImages.None.Tag;
                            }
                            dataformat = new CellBackColorAlternate(Alternate1, Alternate2)
                            {
                                ImageAlignment = align
                            };
                            Grid[GridRowIndex + 1, i] = imgsngl;
                            Grid[GridRowIndex + 1, i].View = dataformat;
                            break;
                        case ColumnType.MultiImage:
                            HeaderMultiImageColumn imgmlt = (HeaderMultiImageColumn)ColumnsHeader[i];
                            // The image name comes from this DataRow. The lookup and the fallback
                            // to GridImages.None match LoadData2Grid.
                            string name = Data[imgmlt.ColumnName].ToString();
                            cImage cimager = GridImages.FindByName(name);
                            if (cimager == null)
                            {
                                cimager = GridImages.None;
                            }
                            Cell imgmltr = new Cell();
                            imgmltr.Tag = cimager.Tag;
                            imgmltr.Image = cimager.Image;
                            imgmltr.Value = dummysort;
                            if (!imgmlt.ToolTipColumnName.Equals(string.Empty))
                            {
                                SourceGrid.Cells.Controllers.ToolTipText tooltip = new SourceGrid.Cells.Controllers.ToolTipText();
                                tooltip.ToolTipTitle = coltitle;
                                tooltip.ToolTipIcon = ToolTipIcon.Info;
                                tooltip.IsBalloon = false;
                                imgmltr.ToolTipText = Data[imgmlt.ToolTipColumnName].ToString();
                                imgmltr.AddController(tooltip);
                            }
                            dataformat = new CellBackColorAlternate(Alternate1, Alternate2)
                            {
                                ImageAlignment = align
                            };
                            Grid[GridRowIndex + 1, i] = imgmltr;
                            Grid[GridRowIndex + 1, i].View = dataformat;
                            break;
                        //tipo: CheckBox
                        case ColumnType.CheckBox:
                            CheckBoxBackColorAlternate cbalt = new CheckBoxBackColorAlternate(Alternate1, Alternate2);
                            cbalt.CheckBoxAlignment = align;
                            HeaderCheckBoxColumn chcol = (HeaderCheckBoxColumn)ColumnsHeader[i];
                            object checkData = Data[colname];
                            int checkDataInt = checkData == System.DBNull.Value ? 0 : (int)Data[colname];
                            bool setchecked = chcol.SetChecked(checkDataInt);
                            SourceGrid.Cells.CheckBox cb = new SourceGrid.Cells.CheckBox("", setchecked);
                            // As in the load, Tag holds 1 or 0 for the initial checked state.
                            cb.Tag = setchecked ? 1 : 0;
                            Grid[GridRowIndex + 1, i] = cb;
                            Grid[GridRowIndex + 1, i].View = cbalt;
                            break;
                        //tipo: Show
                        case ColumnType.Show:
                            HeaderShowColumn hsc = (HeaderShowColumn)ColumnsHeader[i];
                            dataformat = new CellBackColorAlternate(Alternate1, Alternate2)
                            {
                                Font = colfont,
                                ForeColor = ColumnsHeader[i].ForeColor,
                                TextAlignment = align
                            };
                            // The masked text, not the raw field, is shown and used as the
                            // tooltip, matching the Show column in LoadData2Grid.
                            string maskedText = cData.MaskObject(Data[colname], hsc.Position);
                            Cell showText = new Cell(maskedText);
                            if (ColumnsHeader.ToolTip)
                            {
                                SourceGrid.Cells.Controllers.ToolTipText tooltip = new SourceGrid.Cells.Controllers.ToolTipText();
                                tooltip.ToolTipTitle = coltitle;
                                tooltip.ToolTipIcon = ToolTipIcon.Info;
                                tooltip.IsBalloon = false;
                                showText.ToolTipText = maskedText;
                                showText.AddController(tooltip);
                            }
                            Grid[GridRowIndex + 1, i] = showText;
                            Grid[GridRowIndex + 1, i].View = dataformat;
                            break;
                        //tipo: ostali self
                        default:
                            dataformat = new CellBackColorAlternate(Alternate1, Alternate2)
                            {
                                Font = colfont,
                                ForeColor = ColumnsHeader[i].ForeColor,
                                TextAlignment = align
                            };
                            object cellValue = Data[colname];
                            Cell normalText = new Cell(cellValue);
                            if (ColumnsHeader.ToolTip)
                            {
                                SourceGrid.Cells.Controllers.ToolTipText tooltip = new SourceGrid.Cells.Controllers.ToolTipText();
                                tooltip.ToolTipTitle = coltitle;
                                tooltip.ToolTipIcon = ToolTipIcon.Info;
                                tooltip.IsBalloon = false;
                                normalText.ToolTipText = cellValue.ToString();
                                normalText.AddController(tooltip);
                            }
                            Grid[GridRowIndex + 1, i] = normalText;
                            Grid[GridRowIndex + 1, i].View = dataformat;
                            break;
                    }
                    // Editing is switched off again so that the updated row stays display-only
                    // like the rest of the grid.
                    if (Grid[GridRowIndex + 1, i].Editor != null)
                    {
                        Grid[GridRowIndex + 1, i].Editor.EditableMode = SourceGrid.EditableMode.None;
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                // A failure here empties the entire grid, header row included, not only the row
                // being updated.
                Grid.Rows.Clear();
                m_log.Error(ex.GetType() + "\n" + ex.Message + "\n" + ex.StackTrace);
                InformationBox.ShowDialog(ex.Message, "GREŠKA", Icons.Error);
            }
            finally
            {
                Grid.ResumeLayout();
            }
            return result;
        }

        /// <summary>
        /// Distributes the usable grid width across the columns in proportion to each header
        /// column's DefaultWidth. It then optionally sets the grid height to a whole number of rows
        /// no taller than MaxHeight allows. Nothing is done when the header is null or either side
        /// has no columns. A MaxHeight of 0 leaves the height untouched.
        /// </summary>
        public static void AutoSizeGridColumns(GridHeader Header, Grid grid, int MaxHeight)
        {
            //ako je prazan header izlaz
            if ((Header == null) || (Header.ColumnCount == 0) || (grid.ColumnsCount == 0)) return;

            int totaldefaultwidth = Grids.CalculateDefaultWidth(Header);
            int totalwidth = Grids.GetMaxColumnsWidth(grid);

            // Scale factor from default widths to available pixels. For example, defaults of 100,
            // 100 and 100 (sum 300) and a usable width of 400 give 1.3333.
            decimal deltaf = (decimal)totalwidth / (decimal)totaldefaultwidth;

            int ip = 0;
            for (int i = 0; i < grid.ColumnsCount; i++)
            {
                // Header.Columns is indexed by grid column, so the header needs at least
                // grid.ColumnsCount columns. In the example, each width is 133.33, rounded to 133,
                // with midpoints such as 0.5 rounded away from zero.
                int resizedwidth = (int)decimal.Round((decimal)Header.Columns[i].DefaultWidth * deltaf, MidpointRounding.AwayFromZero);
                grid.Columns[i].Width = resizedwidth;
                ip = ip + resizedwidth;
            }
            // The rounding remainder goes to the last column. In the example 3 × 133 = 399, so the
            // last column grows by 1 to 134 and the total is exactly 400. When rounding
            // overshoots, the remainder is negative and the last column shrinks instead.
            grid.Columns[grid.ColumnsCount - 1].Width = grid.Columns[grid.ColumnsCount - 1].Width + (totalwidth - ip);

            m_width = grid.Width;

            // The height step is skipped when the grid's height equals m_height, when MaxHeight is
            // 0, or when only the header row exists. Because m_height is static, the comparison is
            // against the height last applied by any call on any grid.
            if (m_height == grid.Height || (MaxHeight == 0) || (grid.RowsCount <= 1)) //If it does not change the grid height then only refresh
            {
                grid.Refresh();
                return;
            }
            // The header row's height is used as the height of every row.
            int rowheight = grid.Rows.GetHeight(0);

            // Integer division drops partial rows. With MaxHeight 300 and rows 25 high,
            // numberofrows = 275 / 25 = 11 and newheight = 12 × 25 + 4 = 304, covering the header
            // plus 11 data rows plus 4 pixels.
            int numberofrows = (MaxHeight - rowheight) / rowheight;
            int newheight = (numberofrows + 1) * rowheight + 4;

            //aply the height
            grid.Height = newheight;
            // Stores the applied height so that a later call on a grid of this height only
            // refreshes.
            m_height = grid.Height;

            grid.Refresh();
        }

        /// <summary>
        /// Sums DefaultWidth over all header columns, hidden ones included. A sum of 0 makes the
        /// division in AutoSizeGridColumns throw DivideByZeroException, which nothing in that
        /// method catches.
        /// </summary>
        private static int CalculateDefaultWidth(GridHeader Header)
        {
            int deffwidth = 0;
            foreach (GridHeaderColumn gridheaderColumn in Header.Columns)
            {
                deffwidth = deffwidth + gridheaderColumn.DefaultWidth;
            }
            return deffwidth;
        }

        /// <summary>
        /// Usable width is the grid width minus a fixed 4 pixels, and also minus the vertical
        /// scrollbar's width while it is visible. For example, width 500 with a 17-pixel bar gives
        /// 479.
        /// </summary>
        private static int GetMaxColumnsWidth(Grid grid)
        {
            if (grid.VScrollBarVisible)
            {
                return grid.Width - grid.VScrollBar.Width - 4;
            }
            else
            {
                return grid.Width - 4;
            }
        }

        //log
        private static log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(Grids));
        /// <summary>
        /// Grid width recorded by the most recent AutoSizeGridColumns call.
        /// </summary>
        private static int m_width = 0;
        /// <summary>
        /// Height last applied by AutoSizeGridColumns. It is static, so every grid shares this
        /// single value.
        /// </summary>
        private static int m_height = 0;
    }
}
