/*
 * Paints a label with an optional translucent colour fill beneath its text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RensaRix.View.Helper
{
    /// <summary>
    /// 他のコントロールの上に半透明の色を重ねて覆うラベルです。
    /// </summary>
    public class CustomLabel : Label
    {
        /// <summary>
        /// 覆う色
        /// </summary>
        public Color CoverBackColor { get; set; } = Color.Empty;

        /// <summary>
        /// 覆う色の不透明度（0～1）
        /// </summary>
        public double Opacity { get; set; }

        /// <summary>
        /// 背景を描いた上に覆う色を重ねて、文字を描きます。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!CoverBackColor.IsEmpty)
            {
                // Opacity is clamped to 0..1 and scaled to an alpha value; for example, 0.5 gives
                // 127 after truncation. An empty CoverBackColor skips the fill.
                var alpha = (int)(255 * System.Math.Max(0, System.Math.Min(1, Opacity)));
                using (var brush = new SolidBrush(Color.FromArgb(alpha, CoverBackColor)))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            // The fill comes before base painting so the text is drawn on top of it.
            base.OnPaint(e);
        }
    }
}
