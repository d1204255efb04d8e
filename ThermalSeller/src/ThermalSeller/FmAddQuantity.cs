using System;
using System.Windows.Forms;
using InfoBox;
using Pos.Data;

namespace ThermalSeller
{
    /// <summary>
    /// Quantity (1/1000) to add to the stock of one item.
    /// </summary>
    public partial class FmAddQuantity : FrmBase
    {
        private long m_quantity;

        public FmAddQuantity(string name, long currentQty)
        {
            InitializeComponent();
            labelName.Text = name;
            labelStock.Text = "Trenutno stanje: " + cData.MaskQuantity(currentQty);
            ActiveControl = textBoxQuantity;
        }

        /// <summary>
        /// Holds the value in thousandths. It is 0 unless OK was accepted.
        /// </summary>
        public long GetControlData()
        {
            return m_quantity;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            decimal value;
            string text = textBoxQuantity.Text.Trim();
            // Zero and negative amounts are rejected, and the dialog stays open.
            if (!cData.isQuantityFormat(text, out value) || value <= 0)
            {
                InformationBox.ShowDialog("Neispravan format za količinu: " + text + "!", "GREŠKA", Icons.Error);
                textBoxQuantity.SelectAll();
                return;
            }
            // Converted to thousandths, rounding halves away from zero: 1.5 gives 1500, 0.0005
            // gives 1.
            m_quantity = (long)Math.Round(value * 1000M, MidpointRounding.AwayFromZero);
            DialogResult = DialogResult.OK;
        }
    }
}
