// Stand-in for the host's grid control (Adat.Base.DGV): a DataGridView whose background runs
// from BackgroundColor to BackgroundColor2 in the direction GradientMode gives.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Adat.Base
{
    public class DGV : DataGridView
    {
        public Color BackgroundColor2 { get; set; }

        public LinearGradientMode GradientMode { get; set; }

        protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
        {
            if (gridBounds.Width <= 0 || gridBounds.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(gridBounds, BackgroundColor, BackgroundColor2, GradientMode))
                graphics.FillRectangle(brush, gridBounds);
        }
    }
}
