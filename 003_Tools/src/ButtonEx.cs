/*
 * Owner-drawn button that fills its whole client area with an image chosen by the current mouse
 * state. The mouse overrides update mouseAction and invalidate the control, and OnPaint reads that
 * state to pick HoverImage, DownImage or Image. If the image for the state is missing, it falls
 * back to another image.
 */
namespace Tools
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    internal class ButtonEx : Button
    {
        /// <summary>
        /// Written only by the mouse overrides and read by OnPaint. It starts as None, the enum's
        /// default value.
        /// </summary>
        private MouseActionType mouseAction;

        public Image HoverImage
        {
            get { return hoverImage; }
            set { hoverImage = value; }
        }

        public ButtonEx()
        {
            // UserPaint hands all drawing to OnPaint. Double buffering avoids flicker from the
            // repaint that follows every state change.
            this.SetStyle(
                ControlStyles.DoubleBuffer |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint, true
                );
        }

        private Image hoverImage;
        private Image downImage;

        public Image DownImage
        {
            get { return downImage; }
            set { downImage = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
           
            e.Graphics.Clear(this.BackColor);
            // Used whenever the chosen state has no image. For example, hovering with HoverImage
            // null draws this resource rather than Image.
            Image image = Properties.Resources.ErrorImage;
            switch (this.mouseAction)
            {
                case MouseActionType.Hover:
                    if (this.hoverImage != null)
                    {
                        image = this.hoverImage;
                    }
                    break;

                // Pressing falls back to the normal Image before the resource fallback, unlike
                // hover.
                case MouseActionType.Click:
                    if (this.downImage != null)
                    {
                        image = this.downImage;
                    }
                    else if (this.Image != null)
                    {
                        image = this.Image;
                    }
                    break;

                default:
                    if (this.Image != null)
                    {
                        image = this.Image;
                    }
                    break;
            }

            // The image is stretched to the client rectangle with no aspect correction, and no
            // button text is drawn.
            e.Graphics.DrawImage(image, this.ClientRectangle);
        }
      
        /// <summary>
        /// Each corner arc lies in an r by r box, so r is the corner diameter. For rc (0,0,100,40)
        /// and r 10, the arc boxes sit at (0,0), (90,0), (90,30) and (0,30).
        /// </summary>
        private GraphicsPath GetPath(Rectangle rc, int r)
        {
            int x = rc.X;
            int y = rc.Y;
            int width = rc.Width;
            int height = rc.Height;
            GraphicsPath path = new GraphicsPath();
            path.AddArc(x, y, r, r, 180f, 90f);
            path.AddArc((x + width) - r, y, r, r, 270f, 90f);
            path.AddArc((x + width) - r, (y + height) - r, r, r, 0f, 90f);
            path.AddArc(x, (y + height) - r, r, r, 90f, 90f);
            path.CloseFigure();
            return path;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button switches to the pressed look, but every button still reaches
            // the base handler.
            if (e.Button == MouseButtons.Left)
            {
                this.mouseAction = MouseActionType.Click;
                this.Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The coordinates are client-relative. Releasing over the button restores hover, while
            // releasing outside clears the state.
            if (this.ClientRectangle.Contains(e.X, e.Y))
            {
                this.mouseAction = MouseActionType.Hover;
                
            }
            else
            {
                this.mouseAction = MouseActionType.None;
            }
            this.Invalidate();
            base.OnMouseUp(e);
            
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            this.mouseAction = MouseActionType.Hover;
            this.Invalidate();

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            this.mouseAction = MouseActionType.None;
            this.Invalidate();

            base.OnMouseLeave(e);
        }

        private enum MouseActionType
        {
            None,
            Hover,
            Click
        }
    }
}
