/*
 * Draws a MetroButton turned by Angle degrees about its center by rotating the Graphics transform
 * around the base painting, then restoring it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    internal class RotatedButton : MetroFramework.Controls.MetroButton
    {
        private float _angle = 0;

        public float Angle
        {
            get { return _angle; }
            set
            {
                _angle = value;
                // Invalidate forces a repaint so the new angle shows at once.
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Matrix savedTransform = g.Transform;
            g.TranslateTransform(this.Width / 2.0f, this.Height / 2.0f);
            g.RotateTransform(_angle);
            g.TranslateTransform(-this.Width / 2.0f, -this.Height / 2.0f);
            base.OnPaint(pevent);
            // Restoring the saved transform keeps the rotation from carrying over into later
            // drawing on this Graphics.
            g.Transform = savedTransform;
            savedTransform.Dispose();
        }
    }
}
