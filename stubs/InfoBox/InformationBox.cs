// Stand-in for the InfoBox library (InformationBox): a modal box with text, caption, icon and buttons,
// carrying the application icon set by SetIcon; returns the button pressed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InfoBox
{
    public enum Icons { Error, Exclamation, Information, Warning, Question, Info, Success, Done }

    public enum Buttons { OK, YesNo }

    public static class InformationBox
    {
        private static Icon appIcon;

        public static void SetIcon(Icon icon) { appIcon = icon; }

        public static DialogResult ShowDialog(string text) { return Show(text, "", null, Buttons.OK); }

        public static DialogResult ShowDialog(string text, string caption, Icons icon) { return ShowDialog(text, caption, icon, Buttons.OK); }

        public static DialogResult ShowDialog(string text, string caption, Icons icon, Buttons buttons)
        {
            Icon sign = icon == Icons.Error ? SystemIcons.Error : icon == Icons.Question ? SystemIcons.Question
                : icon == Icons.Warning || icon == Icons.Exclamation ? SystemIcons.Warning : SystemIcons.Information;
            return Show(text, caption, sign, buttons);
        }

        private static DialogResult Show(string text, string caption, Icon sign, Buttons buttons)
        {
            using (Form box = new Form())
            {
                box.Text = caption;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.MaximizeBox = box.MinimizeBox = box.ShowInTaskbar = false;
                box.StartPosition = FormStartPosition.CenterScreen;
                if (appIcon != null) box.Icon = appIcon;
                int left = sign == null ? 12 : 60;
                Size textSize = TextRenderer.MeasureText(text, box.Font, new Size(460, 0), TextFormatFlags.WordBreak);
                Label label = new Label { Text = text, Location = new Point(left, 14), Size = textSize + new Size(8, 4) };
                box.Controls.Add(label);
                if (sign != null) box.Controls.Add(new PictureBox { Image = sign.ToBitmap(), Location = new Point(14, 12), Size = new Size(32, 32) });
                DialogResult[] results = buttons == Buttons.YesNo ? new[] { DialogResult.Yes, DialogResult.No } : new[] { DialogResult.OK };
                string[] texts = buttons == Buttons.YesNo ? new[] { "Da", "Ne" } : new[] { "OK" };
                int width = Math.Max(left + label.Width + 12, results.Length * 86 + 20), top = Math.Max(label.Bottom, 44) + 14;
                for (int i = 0; i < results.Length; i++)
                {
                    Button button = new Button { Text = texts[i], DialogResult = results[i], Size = new Size(78, 26) };
                    button.Location = new Point(width - (results.Length - i) * 86 - 4, top);
                    box.Controls.Add(button);
                    if (i == 0) box.AcceptButton = button;
                    box.CancelButton = button;
                }
                box.ClientSize = new Size(width, top + 38);
                return box.ShowDialog();
            }
        }
    }
}
