using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// A page whose message area shows a picture (pictureBox_Mes) beside a text (textBox_Mes).
    /// The picture shows its Image, or what OnPaintDraw draws.
    /// </summary>
    public class BaseFormNextPrevPicture : BaseFormNextPrev
    {
        protected PictureBox pictureBox_Mes;
        protected TextBox textBox_Mes;

        public BaseFormNextPrevPicture()
        {
            this.panel_Bottom.Height = 72;
            this.pictureBox_Mes = new PictureBox() { Name = "pictureBox_Mes", Bounds = new Rectangle(0, 0, 120, 72), SizeMode = PictureBoxSizeMode.Zoom };
            this.textBox_Mes = new TextBox() { Name = "textBox_Mes", Bounds = new Rectangle(120, 0, 120, 72), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            this.pictureBox_Mes.Paint += (sender, e) => this.OnPaintDraw(new DrawDraw(e.Graphics));
            this.panel_Bottom.Controls.Add(this.pictureBox_Mes);
            this.panel_Bottom.Controls.Add(this.textBox_Mes);
        }

        /// <summary>
        /// Draws the page's sketch on the picture.
        /// </summary>
        protected virtual void OnPaintDraw(DrawDraw draw)
        {
        }
    }

    /// <summary>
    /// Draws a page's sketch: points in 96-dpi picture units, moved by OffsetX and OffsetY.
    /// </summary>
    public class DrawDraw
    {
        public enum TextPosition
        {
            Left,
            Top,
            LeftBottom,
        }

        private readonly Graphics m_Graphics;

        public DrawDraw(Graphics graphics)
        {
            m_Graphics = graphics;
        }

        public int OffsetX { get; set; }

        public int OffsetY { get; set; }

        public void DrawLine(Point from, Point to)
        {
            using (Pen pen = new Pen(Color.Black))
                m_Graphics.DrawLine(pen, this.ToScreen(from), this.ToScreen(to));
        }

        public void DrawLine(int x1, int y1, int x2, int y2)
        {
            this.DrawLine(new Point(x1, y1), new Point(x2, y2));
        }

        public void DrawLineDot(Point from, Point to)
        {
            using (Pen pen = new Pen(Color.Black) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                m_Graphics.DrawLine(pen, this.ToScreen(from), this.ToScreen(to));
        }

        /// <summary>
        /// A line with an arrow head at its end.
        /// </summary>
        public void DrawLineArrow(Point from, Point to)
        {
            using (Pen pen = new Pen(Color.Black) { CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 3) })
                m_Graphics.DrawLine(pen, this.ToScreen(from), this.ToScreen(to));
        }

        public void DrawPoint(Point point)
        {
            Point p = this.ToScreen(point);
            m_Graphics.FillEllipse(Brushes.Black, p.X - 2, p.Y - 2, 5, 5);
        }

        /// <summary>
        /// An icon centred on the point.
        /// </summary>
        public void DrawIcon(Point point, Icon icon)
        {
            Point p = this.ToScreen(point);
            int size = DPITool.GetWidth(16);
            m_Graphics.DrawIcon(icon, new Rectangle(p.X - size / 2, p.Y - size / 2, size, size));
        }

        public void DrawString(int x, int y, string text, TextPosition position)
        {
            this.DrawString(new Point(x, y), text, position);
        }

        /// <summary>
        /// A text beside the point: left of it, above it, or with its left bottom corner on it.
        /// </summary>
        public void DrawString(Point point, string text, TextPosition position)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 7F))
            {
                Point p = this.ToScreen(point);
                SizeF size = m_Graphics.MeasureString(text, font);
                PointF at = position == TextPosition.Left ? new PointF(p.X - size.Width - 2, p.Y - size.Height / 2)
                    : position == TextPosition.Top ? new PointF(p.X - size.Width / 2, p.Y - size.Height - 2)
                    : new PointF(p.X, p.Y - size.Height);
                m_Graphics.DrawString(text, font, Brushes.Black, at);
            }
        }

        private Point ToScreen(Point point)
        {
            return new Point(DPITool.GetWidth(point.X + this.OffsetX), DPITool.GetHeight(point.Y + this.OffsetY));
        }
    }
}
