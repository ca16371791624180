// Stand-in for the PowerPacks shapes: the members Form1 and its designer code use.
using System.Drawing;

namespace Microsoft.VisualBasic.PowerPacks
{
    public abstract class Shape
    {
        private ShapeContainer parent;

        public string Name { get; set; }

        public Color BorderColor { get; set; } = Color.Black;

        public int BorderWidth { get; set; } = 1;

        /// <summary>Setting the container adds the shape to what it paints.</summary>
        public ShapeContainer Parent
        {
            get { return parent; }
            set
            {
                if (parent != null) parent.Shapes.Remove(this);
                parent = value;
                if (parent != null) parent.Shapes.Add(this);
            }
        }

        public void Invalidate()
        {
            if (parent != null) parent.InvalidateShapes(false);
        }

        public void Refresh()
        {
            if (parent != null) parent.InvalidateShapes(true);
        }

        internal abstract void Draw(Graphics g);
    }

    public enum BackStyle
    {
        Transparent,
        Opaque
    }

    /// <summary>A shape with a bounding box, a fill and an optional background image.</summary>
    public abstract class SimpleShape : Shape
    {
        public Point Location { get; set; }

        public Size Size { get; set; }

        public Color BackColor { get; set; } = Color.White;

        public BackStyle BackStyle { get; set; } = BackStyle.Transparent;

        public Image BackgroundImage { get; set; }

        protected Rectangle Bounds
        {
            get { return new Rectangle(Location, Size); }
        }

        /// <summary>
        /// Every shape added to a container is painted here. This stub has no Visible, FillStyle or
        /// FillColor, unlike PowerPacks, whose shapes can be hidden and filled with their own
        /// colour or pattern; here an opaque shape is filled only with BackColor.
        /// </summary>
        internal override void Draw(Graphics g)
        {
            if (BackStyle == BackStyle.Opaque)
            {
                using (Brush brush = new SolidBrush(BackColor)) Fill(g, brush);
            }
            if (BackgroundImage != null) g.DrawImage(BackgroundImage, Bounds);
            using (Pen pen = new Pen(BorderColor, BorderWidth)) Outline(g, pen);
        }

        protected abstract void Fill(Graphics g, Brush brush);

        protected abstract void Outline(Graphics g, Pen pen);
    }

    public class OvalShape : SimpleShape
    {
        protected override void Fill(Graphics g, Brush brush) { g.FillEllipse(brush, Bounds); }

        protected override void Outline(Graphics g, Pen pen) { g.DrawEllipse(pen, Bounds); }
    }

    public class RectangleShape : SimpleShape
    {
        protected override void Fill(Graphics g, Brush brush) { g.FillRectangle(brush, Bounds); }

        protected override void Outline(Graphics g, Pen pen) { g.DrawRectangle(pen, Bounds); }
    }

    public class LineShape : Shape
    {
        public int X1 { get; set; }

        public int Y1 { get; set; }

        public int X2 { get; set; }

        public int Y2 { get; set; }

        internal override void Draw(Graphics g)
        {
            using (Pen pen = new Pen(BorderColor, BorderWidth)) g.DrawLine(pen, X1, Y1, X2, Y2);
        }
    }
}
