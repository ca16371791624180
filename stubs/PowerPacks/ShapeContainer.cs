// Stand-in for the PowerPacks ShapeContainer: it holds the shapes and paints them onto its
// parent's background, within its own bounds, so the parent's controls stay in front of them.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public class ShapeContainer : Control
    {
        internal readonly List<Shape> Shapes = new List<Shape>();

        private Control host;

        public ShapeContainer()
        {
            base.Visible = false;
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (host != null) host.Paint -= PaintShapes;
            host = Parent;
            if (host != null) host.Paint += PaintShapes;
        }

        private void PaintShapes(object sender, PaintEventArgs e)
        {
            e.Graphics.TranslateTransform(Left, Top);
            foreach (Shape shape in Shapes)
            {
                shape.Draw(e.Graphics);
            }
            e.Graphics.TranslateTransform(-Left, -Top);
        }

        internal void InvalidateShapes(bool now)
        {
            if (host == null) return;
            host.Invalidate(Bounds);
            if (now) host.Update();
        }
    }
}
