/*
 * Lets the user enter one discount percentage for the whole receipt and checks that it lies
 * between 0 and 100. It keeps the value as an integer in hundredths of a percent, which the caller
 * reads through GetControlData after the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using InfoBox;
using Pos.Data;

namespace ThermalSeller
{
    /// <summary>
    /// Discount (1/100 %) for every line of the receipt. Until OK, GetControlData gives the
    /// discount the dialog was opened with.
    /// </summary>
    public partial class FmDiscount : FrmBase
    {
        private int m_discount;

        public FmDiscount(long total, int discount)
        {
            InitializeComponent();
            m_discount = discount;
            labelTotal.Text = "Ukupno: " + cData.MaskValue(total);
            textBoxDiscount.Text = cData.MaskValue(discount);
            textBoxDiscount.SelectAll();
            ActiveControl = textBoxDiscount;
        }

        public int GetControlData()
        {
            return m_discount;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            decimal value;
            // A discount runs from 0 to 100 %.
            if (!cData.IsValueFormat(textBoxDiscount.Text.Trim(), out value) || value < 0 || value > 100)
            {
                InformationBox.ShowDialog("Neispravan popust!\nIspravne vrednosti: " + cData.MaskValue(0) + " do " + cData.MaskValue(10000), "GREŠKA", Icons.Error);
                textBoxDiscount.SelectAll();
                return;
            }
            // The value is stored in hundredths of a percent: a parsed 12.345 gives 1234.5, which
            // rounds away from zero to 1235, so stored values run from 0 to 10000.
            m_discount = (int)Math.Round(value * 100, MidpointRounding.AwayFromZero);
            DialogResult = DialogResult.OK;
        }
    }
}
