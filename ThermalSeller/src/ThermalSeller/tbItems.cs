/*
 * Keeps the item catalogue in memory as a typed table keyed by PLU, and saves it by turning
 * through four XML files in the root folder. Load reads the most recently written XML file that
 * parses, falls back to older ones, and aims the next write at the file after it. Each save then
 * moves on, so earlier copies remain as backups. Import, UpdateItem, DeleteItem and DeleteAll save
 * at once, while RemoveQuantity changes only memory. Load must run first because it sets the
 * folder, the table and the target file.
 */
using Pos.Data;
using Pos.Define;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ThermalSeller
{
  public class tbItems
  {
    private DsItems.TbItemsDataTable _itemsTable;
    private int _itemsFileIndex;
    private List<string> _itemsFileNames;
    private string _itemsFileName;
    private string _roothPath;
    private string _error;
    private bool _change;
    private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(tbItems));

    /// <summary>
    /// Copies field by field into a new cItem, so later changes to the cItem do not touch the row.
    /// </summary>
    public static cItem Row2ThItem(DsItems.TbItemsRow row)
    {
      return new cItem()
      {
        Name = row.ClName,
        Plu = row.ClPlu,
        Barcode = row.ClBarcode,
        VatIndex = row.ClVatIndex,
        Price = row.ClPrice,
        Quantity = row.ClQuantity
      };
    }

    public static void ThItem2Row(cItem item, DsItems.TbItemsRow row)
    {
      row.ClName = item.Name;
      row.ClPlu = item.Plu;
      row.ClBarcode = item.Barcode;
      row.ClVatIndex = item.VatIndex;
      row.ClPrice = item.Price;
      row.ClQuantity = item.Quantity;
    }

    public tbItems()
    {
      _itemsFileNames = new List<string>();
      _itemsFileNames.Add("Items000.xml");
      _itemsFileNames.Add("Items001.xml");
      _itemsFileNames.Add("Items002.xml");
      _itemsFileNames.Add("Items003.xml");
    }

    
    public void Load(string RootPath)
    {
      _change = false;
      _error = "";
      _roothPath = RootPath;
      if (!Directory.Exists(RootPath))
      {
        m_log.Info("Creating items database in " + RootPath);
        Directory.CreateDirectory(RootPath);
        _itemsFileIndex = 0;
        _itemsFileName = _roothPath + "\\" + _itemsFileNames[_itemsFileIndex];
        _itemsTable = new DsItems.TbItemsDataTable();
        SaveDataTable();
      }
      else
      {
        _itemsFileIndex = 0;
        _itemsTable = new DsItems.TbItemsDataTable();
        DirectoryInfo directory = new DirectoryInfo(_roothPath);
        // Every XML file in the folder is a candidate, not only the four names in the rotation.
        FileInfo[] arraysFileInfo = directory.GetFiles("*.xml");
        Array.Sort(arraysFileInfo, (file1, file2) => file2.LastWriteTime.CompareTo(file1.LastWriteTime));

        foreach (FileInfo file in arraysFileInfo)
        {
          try
          {
            _itemsTable.ReadXml(file.FullName);
            _itemsFileIndex = _itemsFileNames.IndexOf(file.Name);
            // Moves to the file after the one read, e.g. Items002 leads to Items003 and Items003
            // wraps to Items000. An unknown file name gives IndexOf -1, so the index becomes 0.
            _itemsFileIndex = (_itemsFileIndex >= (_itemsFileNames.Count - 1)) ? 0 : _itemsFileIndex + 1;
            break;
          }
          catch(Exception e)
          {
            // Rows read before the error are dropped, so the older copy is read into an empty table.
            _itemsTable = new DsItems.TbItemsDataTable();
            m_log.Error("Greška pri učitavanju baze artikala iz fajla " + file.FullName + ".\r\n" + e.GetType() + "\n" + e.Message + "\n" + e.StackTrace);
            _error = "GREŠKA PRI UČITAVANJU BAZE ARTIKALA!";
            _error += "\nPrikazane zalihe nekih proizvoda ne odgovaraju stvarnim količinama.";
            _error += "\nPreporučujemo POPIS robe, i evidentiranje novog stanja, pre početka prodaje!";
          }
        }
        // If no file parses, the table stays empty, the index stays 0 and Error holds the warning.
        // An empty folder gives the same empty table without the warning.
        _itemsFileName = _roothPath + "\\" + _itemsFileNames[_itemsFileIndex];
        _itemsTable.AcceptChanges();
      }
    }

    public bool Import(DataTable Source, ProgressBar Progress)
    {
      // A snapshot to restore if an exception escapes the per-row handling, e.g. one thrown by
      // SaveDataTable.
      DsItems.TbItemsDataTable lastDataTable = (DsItems.TbItemsDataTable)_itemsTable.Copy();

      try
      {
        int index = 0;
        string error = "";
        DsItems.TbItemsRow rowItem = _itemsTable.NewTbItemsRow();
        bool convertPrice;
        decimal Price;
        int Records = Source.Rows.Count;
        // A row with PLU 0 exists only during the loop and is removed after it, so PLU 0 never
        // stays in the table.
        _itemsTable.Rows.Add(new object[] { "", 0, "", 0, 0, 0 });
        foreach (DataRow item in Source.Rows)
        {
          try
          {
            rowItem = _itemsTable.NewTbItemsRow();
            // A parse failure in any field goes to the per-row catch, which records the row with a
            // 1-based number and moves on to the next row.
            rowItem.ClPlu = int.Parse (item["Plu"].ToString());
            rowItem.ClBarcode = item["Barcode"].ToString().Trim();
            rowItem.ClName = item["Name"].ToString().Trim();
            rowItem.ClVatIndex = int.Parse (item["Vat"].ToString());

            convertPrice = cData.IsValueFormat(item["Price"].ToString(), out Price);
            // Price is kept in hundredths, e.g. 12.345 becomes 1235 with midpoints rounded away
            // from zero. If the price does not parse, the column is left as it is and an existing
            // item keeps its price.
            if (convertPrice) { rowItem.ClPrice = (Int32)decimal.Round(Price * 100, 0, MidpointRounding.AwayFromZero); }

            Price = decimal.Parse(item["Quantity"].ToString());
            // Quantity is kept in thousandths, e.g. 2.5 becomes 2500.
            rowItem.ClQuantity = (long)decimal.Round(Price * 1000, 0, MidpointRounding.AwayFromZero);

            DsItems.TbItemsRow itemFind = _itemsTable.FindByClPlu(rowItem.ClPlu);
            if (itemFind == null) { _itemsTable.Rows.Add(rowItem); }
            else
            {
              if (!convertPrice) { rowItem.ClPrice = itemFind.ClPrice; }
              // The whole existing row is overwritten in place with the imported values.
              itemFind.ItemArray = rowItem.ItemArray;
            }
          }
          catch(Exception e)
          {
            error += "Red " + (index + 1) + ": " + e.Message + "\n";
          }
          cData.SetProgressBar(Progress, index * 100 / Records);
          index++;
        }

        _itemsTable.Rows.Remove(_itemsTable.FindByClPlu(0));
        SaveDataTable();

        if (error != "")
        {
          MessageBox.Show("Neki od artikala nisu uspešno importovani\n" + error, "PAŽNJA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          // Returns false when any row failed, after saving the rows that did import.
          return false;
        }
        else { return true; }
      }
      catch (Exception e)
      {
        // Brings back the table as it was before the import, then passes the exception on.
        _itemsTable = lastDataTable;
        throw e;
      }
    }

    public DsItems.TbItemsDataTable Table { get { return _itemsTable; } }

    /// <summary>
    /// Makes a value match literally in a DataTable LIKE filter. Wildcards and brackets are wrapped
    /// in brackets and quotes are doubled, e.g. "50%" becomes "50[%]" and "O'K" becomes "O''K".
    /// </summary>
    private static string EscapeLikeValue(string value)
    {
      if (value == null) { return value; }
      StringBuilder escaped = new StringBuilder();
      foreach (char c in value)
      {
        if (c == '*' || c == '%' || c == '[' || c == ']') { escaped.Append('[').Append(c).Append(']'); }
        else if (c == '\'') { escaped.Append("''"); }
        else { escaped.Append(c); }
      }
      return escaped.ToString();
    }

    public DataRow[] SearchByName(string pattern)
    {
      // The trailing % turns the search into a prefix match on the name.
      return _itemsTable.Select(_itemsTable.ClNameColumn.ColumnName + " LIKE '" + EscapeLikeValue(pattern) + "%'");
    }

    public cItem FindByPlu(Int32 Plu)
    {
      DsItems.TbItemsRow item = _itemsTable.FindByClPlu(Plu);
      if (item != null) { return Row2ThItem(item); }
      else { return null; }
    }
    public DataRow[] SearchByBarcode(string pattern)
    {
      return _itemsTable.Select(_itemsTable.ClBarcodeColumn.ColumnName + " LIKE '" + EscapeLikeValue(pattern) + "%'");
    }

    public cItem MatchByBarcode(string barcode)
    {
      // With no wildcard this is an exact match. An item is returned only when exactly one row
      // matches, and no match or several matches give null.
      DataRow[] rows = _itemsTable.Select(_itemsTable.ClBarcodeColumn.ColumnName + " LIKE '" + EscapeLikeValue(barcode) + "'");
      if (rows.Length == 1)
      {
        DsItems.TbItemsRow row = (DsItems.TbItemsRow)rows[0];
        return Row2ThItem(row);
      }
      else { return null; }
    }

    /// <summary>
    /// Tries each of the four files at most once, starting with the current one, and moves to the
    /// next file after both a failure and a success. For example, if the write to index 1 fails and
    /// the write to index 2 works, the next save goes to index 3. If all four writes fail, a
    /// WarningException is thrown.
    /// </summary>
    public void SaveDataTable()
    {
      _change = true;
      int w = 0;
      _itemsTable.AcceptChanges();
      while (true)
      {
        if (w == _itemsFileNames.Count) { throw new WarningException("Greška pri snimanju baze artikala!"); }

        try
        {
          _itemsTable.WriteXml(_itemsFileName, XmlWriteMode.IgnoreSchema);
          _itemsFileIndex = (_itemsFileIndex >= (_itemsFileNames.Count - 1)) ? 0 : _itemsFileIndex + 1;
          _itemsFileName = _roothPath + "\\" + _itemsFileNames[_itemsFileIndex];
          break;
        }
        catch(Exception e)
        {
          m_log.Error("Greška pri snimanju baze artikala u fajl " + _itemsFileName + ".\r\n" + e.GetType() + "\n" + e.Message + "\n" + e.StackTrace);
          _itemsFileIndex = (_itemsFileIndex >= (_itemsFileNames.Count - 1)) ? 0 : _itemsFileIndex + 1;
          _itemsFileName = _roothPath + "\\" + _itemsFileNames[_itemsFileIndex];
        }
        w++;
      }
    }

    public bool DeleteItem(Int32 Plu)
    {
      _change = true;
      DataRow item = _itemsTable.Rows.Find(Plu);
      if (item == null) { return false; }
      _itemsTable.Rows.Remove(item);
      _itemsTable.AcceptChanges();
      SaveDataTable();
      return true;
    }

    public bool DeleteAll()
    {
      _itemsTable.Clear();
      _itemsTable.AcceptChanges();
      SaveDataTable();
      return true;
    }

    public Int32 UpdateItem(ref cItem Item)
    {
      _change = true;
      DsItems.TbItemsRow row = (DsItems.TbItemsRow)_itemsTable.Rows.Find(Item.Plu);
      // Ako nema sloga pravimo ga i vraćamo njegov indeks
      if (row == null)
      {
        DsItems.TbItemsRow item = (DsItems.TbItemsRow)_itemsTable.NewRow();
        ThItem2Row(Item, item);
        _itemsTable.Rows.Add(item);
        SaveDataTable();
        // Add puts the new row last, so its index is Count - 1.
        return _itemsTable.Rows.Count - 1;
      }
      else
      {
        ThItem2Row(Item, row);
        SaveDataTable();
        return _itemsTable.Rows.IndexOf(row);
      }
    }

    public Int32 GetNextCode()
    {
      // Largest PLU plus one, e.g. 57 gives 58. An empty table yields DBNull and so 1.
      object max = _itemsTable.Compute("MAX(" + _itemsTable.ClPluColumn.ColumnName + ")", "");
      if (max != System.DBNull.Value) return Int32.Parse(max.ToString()) + 1;

      return 1;
    }

    public void RemoveQuantity(Int32 Plu, Int64 sold)
    {
      DsItems.TbItemsRow row = (DsItems.TbItemsRow)_itemsTable.Rows.Find(Plu);
      if (row == null) { throw new WarningException("Ne postoji artikal sa šifrom " + Plu); }

      // The quantity is not checked against zero and can go negative. The change is only written
      // to a file by the next save.
      row.ClQuantity = row.ClQuantity - sold;
    }

    /// <summary>
    /// Reports the flag and clears it in the same call, so only the first caller after a change
    /// sees true.
    /// </summary>
    public bool isChange() { if (_change) { _change = false; return true; } else return false; }
    /// <summary>
    /// Every save accepts changes first, so this undoes only edits made since the last save, such
    /// as RemoveQuantity.
    /// </summary>
    public void RejectChanges() { _itemsTable.RejectChanges(); }
    public string Error { get { return _error; } }
  }
}
