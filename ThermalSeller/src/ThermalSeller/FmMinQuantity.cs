using System;
using System.Windows.Forms;
using InfoBox;
using Pos.Data;

namespace ThermalSeller
{
    /// <summary>
    /// Quantity of one item (1/1000): proposed by the caller (the stock when it is short, or the
    /// quantity of the selected receipt line); without minus stock no more than the stock.
    /// </summary>
    public partial class FmMinQuantity : FrmBase
    {
        private long m_quantity;
        private long m_stock;
        private bool m_allowMinus;

        public FmMinQuantity(string name, long quantity, long stock, bool allowMinus)
        {
            InitializeComponent();
            m_quantity = quantity;
            m_stock = stock;
            m_allowMinus = allowMinus;
            labelName.Text = name;
            labelStock.Text = "Zalihe: " + cData.MaskQuantity(stock);
            // Without trailing zeros and group separators, so the proposal passes isQuantityFormat.
            textBoxQuantity.Text = (quantity / 1000M).ToString("0.###");
            textBoxQuantity.SelectAll();
            ActiveControl = textBoxQuantity;
        }

        public long GetControlData()
        {
            return m_quantity;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            decimal value;
            string text = textBoxQuantity.Text.Trim();
            string error = null;
            if (!cData.isQuantityFormat(text, out value) || value <= 0)
                error = "Neispravan format za količinu: " + text + "!";
            long quantity = (long)Math.Round(value * 1000M, MidpointRounding.AwayFromZero);
            if (error == null && !m_allowMinus && quantity > m_stock)
                error = "Nedovoljne zalihe artikla za prodaju! Preostalo je ukupno " + cData.MaskQuantity(m_stock) + " artikla u magacinu.";
            if (error != null)
            {
                InformationBox.ShowDialog(error, "GREŠKA", Icons.Error);
                textBoxQuantity.SelectAll();
                return;
            }
            m_quantity = quantity;
            DialogResult = DialogResult.OK;
        }
    }
}
