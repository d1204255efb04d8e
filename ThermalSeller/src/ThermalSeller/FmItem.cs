/*
 * Edits a cItem in a dialog. The constructor fills the text boxes from the item. On OK, the
 * handler checks the fields in a fixed order and shows the first error while keeping the dialog
 * open. If there is no error, it writes every field back into that same item object and closes
 * with OK, and GetControlData returns that object.
 */
using System;
using System.Windows.Forms;
using InfoBox;
using Pos.Data;

namespace ThermalSeller
{
    /// <summary>
    /// New item or edit of an item (the PLU stays fixed). The PLU must fit the printer's PLU base
    /// (recordsMax), and PLU and barcode must not belong to another item. OK writes the fields
    /// into the given item.
    /// </summary>
    public partial class FmItem : FrmBase
    {
        private cItem m_item;
        private bool m_edit;
        private int m_recordsMax;
        private tbItems m_items;

        public FmItem(cItem item, bool edit, int recordsMax, tbItems items)
        {
            InitializeComponent();
            m_item = item;
            m_edit = edit;
            m_recordsMax = recordsMax;
            m_items = items;
            textBoxPlu.Text = item.Plu.ToString();
            // The PLU can't be changed when editing, which is why the duplicate-PLU check in
            // buttonOk_Click runs only for new items.
            textBoxPlu.ReadOnly = edit;
            textBoxBarcode.Text = item.Barcode;
            textBoxName.Text = item.Name;
            textBoxPrice.Text = cData.MaskValue(item.Price);
            textBoxVat.Text = item.VatIndex.ToString();
            Text = edit ? "Izmena artikla" : "Novi artikal";
            ActiveControl = edit ? textBoxName : textBoxPlu;
        }

        public cItem GetControlData()
        {
            return m_item;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            int plu, vat = 0;
            decimal price = 0;
            string barcode = textBoxBarcode.Text.Trim();
            // An empty barcode skips the lookup, so it never conflicts with another item.
            cItem found = barcode.Length > 0 ? m_items.MatchByBarcode(barcode) : null;
            string error = null;
            // Only the first failing check sets error. The PLU is parsed first because the
            // duplicate checks compare against it, and found.Plu != plu lets an item keep its own
            // barcode.
            if (!int.TryParse(textBoxPlu.Text.Trim(), out plu) || plu < 1 || plu > m_recordsMax)
                error = "Neispravna šifra artikla!\nIspravne vrednosti: 1 do " + m_recordsMax;
            else if (!m_edit && m_items.FindByPlu(plu) != null)
                error = "Artikal sa šifrom " + plu + " već postoji!";
            else if (found != null && found.Plu != plu)
                error = "Barkod " + barcode + " već ima artikal sa šifrom " + found.Plu + "!";
            else if (textBoxName.Text.Trim().Length == 0)
                error = "Unesite naziv artikla!";
            else if (!cData.IsValueFormat(textBoxPrice.Text.Trim(), out price) || price * 100 > cItem.MAX_PRICE)
                error = "Neispravan iznos za cenu artikla!\nIspravne vrednosti: " + cData.MaskValue(0) + " do " + cData.MaskValue(cItem.MAX_PRICE);
            else if (!int.TryParse(textBoxVat.Text.Trim(), out vat) || vat < cItem.MIN_VAT || vat > cItem.MAX_VAT)
                error = "Neispravna oznaka za poresku stopu artikla!\nIspravne vrednosti: " + cItem.MIN_VAT + " - " + cItem.MAX_VAT;
            if (error != null)
            {
                InformationBox.ShowDialog(error, "GREŠKA", Icons.Error);
                return;
            }
            m_item.Plu = plu;
            m_item.Barcode = barcode;
            m_item.Name = textBoxName.Text;
            // The price is stored in hundredths: 12.345 gives 1234.5, which rounds to 1235.
            m_item.Price = (int)Math.Round(price * 100, MidpointRounding.AwayFromZero);
            m_item.VatIndex = vat;
            DialogResult = DialogResult.OK;
        }
    }
}
