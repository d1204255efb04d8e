/*
 * Keeps a set of open tables for a point of sale, one TbBench row per table ID. Each row carries
 * its own item table, cloned from the TbItems schema, and its own detached header row.
 * SetActiveTable picks the table that HeaderToSell and ItemsToDraw expose. It also stamps the user
 * ID on that table's header. Clear removes the active table, while Init and NewSale add tables.
 * TablesToShow rebuilds a sorted summary table from the open tables.
 */
namespace Pos.Data
{
    using Pos.Define;
    using System;
    using System.Data;

    public class cSale
    {
        private DsSale.TbHeaderRow m_header;
        private DsSale.TbItemsDataTable m_items;
        private DsSale m_dsSell;
        private int m_tableID;
        private DsSale.TbBenchShowDataTable m_table;

        public cSale()
        {
            this.m_dsSell = new DsSale();
            this.m_tableID = 0;
            this.m_header = null;
        }

        /// <summary>
        /// Removes the active table's row and returns its ID, or returns -1 when no such row
        /// exists. In both cases the active header and items are dropped, so HeaderToSell and
        /// ItemsToDraw give null until another table is selected.
        /// </summary>
        public int Clear()
        {
            DsSale.TbBenchRow row = this.m_dsSell.TbBench.FindByClID(this.m_tableID);
            this.m_items = null;
            this.m_header = null;
            if (row != null)
            {
                int clID = row.ClID;
                this.m_dsSell.TbBench.Rows.Remove(row);
                this.m_dsSell.AcceptChanges();
                return clID;
            }
            return -1;
        }

        /// <summary>
        /// Empties the whole data set and then creates tables with IDs 1 to TableCount. Afterwards
        /// m_items and m_header point at the last table created, not at m_tableID, so
        /// SetActiveTable should be called before the active table is used.
        /// </summary>
        public void Init(int TableCount)
        {
            this.m_dsSell.Clear();
            for (int i = 0; i < TableCount; i++)
            {
                // DataTable.Clone copies only the schema, so each table starts with its own empty
                // item list. The header row comes from NewTbHeaderRow and is stored in the bench
                // row without being added to TbHeader.
                this.m_items = (DsSale.TbItemsDataTable)this.m_dsSell.TbItems.Clone();
                this.m_header = this.m_dsSell.TbHeader.NewTbHeaderRow();
                this.m_dsSell.TbBench.Rows.Add(new object[] { i + 1, this.m_items, this.m_header });
            }
            this.m_dsSell.AcceptChanges();
        }

        public void NewSale(int ID)
        {
            // Table IDs must be unique, so an existing ID is rejected. The new table's item list
            // and header become the current references, but m_tableID is left unchanged.
            DsSale.TbBenchRow row = this.m_dsSell.TbBench.FindByClID(ID);
            if (row != null)
            {
                throw new InvalidOperationException("Pokušaj kreiranja novog računa. Račun sa oznakom stola " + ID + " već postoji!");
            }
            this.m_items = (DsSale.TbItemsDataTable)this.m_dsSell.TbItems.Clone();
            this.m_header = this.m_dsSell.TbHeader.NewTbHeaderRow();
            this.m_dsSell.TbBench.Rows.Add(new object[] { ID, this.m_items, this.m_header });
            this.m_dsSell.AcceptChanges();
        }

        private void SelectTable(int UserID)
        {
            DsSale.TbBenchRow row = this.m_dsSell.TbBench.FindByClID(this.m_tableID);
            if (row != null)
            {
                this.m_items = (DsSale.TbItemsDataTable)row.ClItems;
                this.m_header = (DsSale.TbHeaderRow)row.ClHeader;
                // Writing the user ID changes the stored header row itself, so the table stays
                // stamped with the last user who selected it.
                this.m_header.ClUserID = UserID;
            }
            else
            {
                this.m_header = null;
                this.m_items = null;
            }
        }

        public void SetActiveTable(int TableID, int UserID)
        {
            this.m_tableID = TableID;
            this.SelectTable(UserID);
        }

        public DsSale.TbHeaderRow HeaderToSell
        {
            get
            {
                return this.m_header;
            }
        }

        public bool isOpenFiscal
        {
            get
            {
                // True while at least one table row exists, whether or not that table has any
                // total.
                return (this.m_dsSell.TbBench.Rows.Count > 0);
            }
        }

        public DsSale.TbItemsDataTable ItemsToDraw
        {
            get
            {
                return this.m_items;
            }
        }

        public string TableName
        {
            get
            {
                DsSale.TbBenchRow row = this.m_dsSell.TbBench.FindByClID(this.m_tableID);
                if (row != null)
                {
                    return ("Sto #" + row.ClID);
                }
                return "";
            }
        }

        public DsSale.TbBenchShowDataTable TablesToShow
        {
            get
            {
                // The shared TbBenchShow table is cleared and refilled, in ascending ClID order,
                // on every read. Any earlier reference to it therefore sees the refreshed rows,
                // and ClStatus is true only when the table's total is above zero.
                this.m_dsSell.TbBenchShow.Clear();
                DsSale.TbBenchDataTable tbBench = this.m_dsSell.TbBench;
                foreach (DsSale.TbBenchRow row in tbBench.Select("", "ClID"))
                {
                    DsSale.TbBenchShowRow showRow = this.m_dsSell.TbBenchShow.NewTbBenchShowRow();
                    showRow.ClID = row.ClID;
                    showRow.ClStatus = ((DsSale.TbHeaderRow)row.ClHeader).ClTotal > 0L;
                    showRow.ClName = "Sto #" + showRow.ClID;
                    showRow.ClAmount = ((DsSale.TbHeaderRow)row.ClHeader).ClTotal;
                    this.m_dsSell.TbBenchShow.Rows.Add(showRow);
                }
                this.m_dsSell.TbBenchShow.AcceptChanges();
                return this.m_dsSell.TbBenchShow;
            }
        }
    }
}
