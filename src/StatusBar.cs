/*
 * Shows one status line, an icon and a text, and animates every change with four UI-thread timers
 * that share position, opacity and content fields. SetStatus or SetStatusRotating stores the next
 * content and calls Animate. The moving timer then slides the current icon and text down 1 px per
 * tick while the fading timer fades them out. At icon Y 34 it swaps in the next content and slides
 * it from above back to the resting row while the fading timer fades it in. Ten seconds after it
 * comes to rest, the clearing timer fades it out in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ModbusConfigurator.Controls;

namespace ModbusConfigurator
{
    public partial class StatusBar : Form
    {
        /// <summary>
        /// Fade-out step: it lowers mOpacity by 15 per tick and raises the text grey by the same
        /// amount.
        /// </summary>
        private const byte TEXT_FADING_SPEED = 15;
        /// <summary>
        /// Fade-in step. It must divide 255 (17 × 15), because mOpacity is a byte: a step that
        /// passes 255 wraps around and never matches the stop check.
        /// </summary>
        private const byte IMAGE_FADING_SPEED = 15;
        /// <summary>
        /// Degrees added per 20 ms rotation tick, giving one full turn every 36 ticks, about 720
        /// ms.
        /// </summary>
        private const byte ROTATE_SPEED = 10;

        private string mCurrentText = "Gotowy";
        private string mNextText = "Gotowy";
        /// <summary>
        /// The icon and text stay hidden until the first swap, so the designer's startup text is
        /// never seen sliding out.
        /// </summary>
        private bool mFirstAnimation = true;

        //status fading animation vars
        private bool mFade = true;
        /// <summary>
        /// True while the old content slides out. It is cleared at the swap, after which the moving
        /// timer brings the new content down to rest.
        /// </summary>
        private bool mScroll = true;
        /// <summary>
        /// True once the clearing timer has faded the status out. Animate then skips the fade-out,
        /// because nothing is visible.
        /// </summary>
        private bool mAutoFadeComplete = true;
        /// <summary>
        /// Alpha cap for icon pixels and the source of the text grey. It stays a multiple of 15
        /// between 0 and 255.
        /// </summary>
        private byte mOpacity = 255;

        //status rotation animation var
        private StatusDisplayImg mCurrentImg;
        private StatusDisplayImg mNextImg;
        /// <summary>
        /// The icon's resting position, Y 6 in the designer layout. The slide-in stops when the
        /// icon's Y reaches it.
        /// </summary>
        private Point mCenterPoint;
        private bool mDoRotating = false;
        private int mAngle = 0;

        private Timer mFadingTimer;
        private Timer mMovingTimer;
        private Timer mClearingTimer;
        private Timer mRotatingTimer;

        public StatusBar()
        {
            InitializeComponent();
            StatusImage.Visible = false;
            StatusText.Visible = false;
            SetDisplayImg(mCurrentImg);
            mCenterPoint = new Point(StatusImage.Location.X, StatusImage.Location.Y);

            //status bar fading
            mFadingTimer = new Timer();
            mFadingTimer.Interval = 10;
            // Every timer starts enabled, so the first status animates right after construction.
            // mScroll is already true, and the rotating timer's first tick finds mDoRotating false
            // and stops itself.
            mFadingTimer.Enabled = true;
            mFadingTimer.Tick += new EventHandler(mFadingTimer_Tick);

            //status image/text moving
            mMovingTimer = new Timer();
            mMovingTimer.Interval = 15;
            mMovingTimer.Enabled = true;
            mMovingTimer.Tick += new EventHandler(mMovingTimer_Tick);
            
            //status autofade on finish
            mClearingTimer = new Timer();
            mClearingTimer.Interval = 10000;
            mClearingTimer.Enabled = true;
            mClearingTimer.Tick += new EventHandler(mClearingTimer_Tick);

            //rotate status image
            mRotatingTimer = new Timer();
            mRotatingTimer.Interval = 20;
            mRotatingTimer.Enabled = true;
            mRotatingTimer.Tick += new EventHandler(mRotatingTimer_Tick);
        }

        private void mFadingTimer_Tick(object sender, EventArgs e)
        {
            if (mFade == true) // fade animation
            {
                // Fade-out: the text grey rises as mOpacity falls (255 gives black, 15 gives 240).
                // Each icon pixel's alpha is capped at mOpacity on a fresh copy of the current
                // image.
                StatusText.ForeColor = Color.FromArgb(255 - mOpacity, 255 - mOpacity, 255 - mOpacity);

                Bitmap b = this.GetBitmap(mCurrentImg);
                for (int i = 0; i < b.Width; i++)
                {
                    for (int j = 0; j < b.Height; j++)
                    {
                        Color c = b.GetPixel(i, j);
                        // Only pixels at least as opaque as the cap are changed, so areas that are
                        // already transparent stay as they are.
                        if (mOpacity <= c.A)
                        {
                            Color d = Color.FromArgb(mOpacity, c.R, c.G, c.B);
                            b.SetPixel(i, j, d);
                        }


                    }
                }
                ReplaceStatusImage(b);
                // mOpacity is a byte, so 0 minus 15 wraps to 241; the check below resets it at
                // once.
                mOpacity -= TEXT_FADING_SPEED;

                // start subtle dissolve effect
                if (StatusText.ForeColor.R >= this.StatusBarPanel.BackColor.R)
                {
                    // Once the text grey reaches the panel background's red value, the text is set
                    // to the background colour and opacity is pinned at 0. With a background red
                    // of 240, this happens on the 16th tick, when mOpacity was 15. Later ticks
                    // repeat this reset, so the faded state holds while the timer keeps running.
                    this.StatusText.ForeColor = this.StatusBarPanel.BackColor;
                    mOpacity = 0;
                    return;
                }
            }
            else // dissolve animation
            {
                //status image dissolve
                Bitmap b = GetBitmap(mCurrentImg);
                // Fade-in: the same alpha cap is applied while mOpacity rises 0, 15, … 255.
                for (int i = 0; i < b.Width; i++)
                {
                    for (int j = 0; j < b.Height; j++)
                    {
                        Color c = b.GetPixel(i, j);
                        if (mOpacity <= c.A)
                        {
                            Color d = Color.FromArgb(mOpacity, c.R, c.G, c.B);
                            b.SetPixel(i, j, d);
                        }
                        else
                        {
                            b.SetPixel(i, j, b.GetPixel(i, j));
                        }
                    }
                }               

                // status text dissolve
                if (StatusText.ForeColor.R >= TEXT_FADING_SPEED && StatusText.ForeColor.G >= TEXT_FADING_SPEED && StatusText.ForeColor.B >= TEXT_FADING_SPEED)
                {
                    // Darkens the text by 15 per channel per tick, from the background grey toward
                    // black. Once a channel is below 15 it snaps to black, so no channel goes
                    // negative, which FromArgb would reject.
                    StatusText.ForeColor = Color.FromArgb(StatusText.ForeColor.R - TEXT_FADING_SPEED, StatusText.ForeColor.G - TEXT_FADING_SPEED, StatusText.ForeColor.B - TEXT_FADING_SPEED);
                }
                else
                {
                    StatusText.ForeColor = Color.Black;
                }

                ReplaceStatusImage(b);
                if (mOpacity == 255)
                {
                    // The timer stops on the tick where mOpacity is exactly 255. The increment
                    // after it wraps the byte to 14, which goes unused because Animate and
                    // AutoFade reset mOpacity before restarting the timer.
                    mFadingTimer.Stop();
                }
                mOpacity += IMAGE_FADING_SPEED;
            }
        }
        private void mMovingTimer_Tick(object sender, EventArgs e)
        {
            Point lImagePos = StatusImage.Location;            // status img pos.
            Point lNewImagePos = new Point(lImagePos.X, StatusImage.Location.Y);
            Point lTextPos = StatusText.Location;            // status text pos.
            Point lNewTextPos = new Point(lTextPos.X, StatusText.Location.Y);

            if (mScroll) //scroll in
            {
                // Set on every tick, so the fading timer follows the slide: fade-out while sliding
                // out, fade-in after the swap.
                mFade = true;
                // Y 34 is where the outgoing icon has slid down far enough. There the content
                // swaps, and both controls jump above the panel (icon -10, text 0, keeping their
                // 10 px gap) before the shared +1 step below.
                if (lImagePos.Y == 34) // text'n'image output (if fading doesnt work reason is here)
                {
                    if (mFirstAnimation)
                    {
                        this.StatusImage.Visible=true;
                        this.StatusText.Visible=true;
                        mFirstAnimation = false;
                    }
                    lNewImagePos.Y = -10;
                    lNewTextPos.Y = 0;
                    mFade = false;
                    mScroll = false;
                    mCurrentText = mNextText;
                    StatusText.Text = mCurrentText;
                    mNextText = "";
                    mCurrentImg = mNextImg;
                    // Rotation starts only once the new icon is the current image.
                    if (mDoRotating)
                    {
                        mRotatingTimer.Start();
                    }
                       
                }
            }
            else //statusbar hiding
            {
                mFade = false;
                // The new content slides from icon Y -9 to the resting Y 6 in 15 ticks, about 225
                // ms. Then sliding stops and the 10 s clearing countdown starts.
                if (lImagePos.Y == mCenterPoint.Y)
                {
                    mMovingTimer.Stop();
                    mClearingTimer.Start();
                    return;
                }
            }

            lNewImagePos.Y += 1;
            lNewTextPos.Y += 1;
            StatusImage.Location = lNewImagePos;
            this.StatusText.Location = lNewTextPos;
        }
        private void mClearingTimer_Tick(object sender, EventArgs e)
        {
            AutoFade();
            // Fires once: after starting the fade-out, the timer stops itself.
            mClearingTimer.Stop();
            mAutoFadeComplete = true;

        }

        private void mRotatingTimer_Tick(object sender, EventArgs e)
        {
            // When rotation is off the timer stops, but this tick still draws one more frame at
            // the current angle.
            if (mDoRotating)
            {
                mAngle = mAngle + ROTATE_SPEED;
            }
            else
            {
                mRotatingTimer.Stop();
            }


            // Each tick draws a new bitmap of the shown image's size from a fresh copy of the
            // current image. The copy is rotated about a point 2 px up and left of centre, e.g.
            // (14,14) for a 32×32 icon.
            Bitmap b = new Bitmap(this.StatusImage.Image.Width, this.StatusImage.Image.Height);
            b.SetResolution(this.StatusImage.Image.HorizontalResolution, this.StatusImage.Image.VerticalResolution);

            Graphics g = Graphics.FromImage(b);
            g.TranslateTransform(b.Size.Width / 2 - 2, b.Size.Height / 2 - 2);
            g.RotateTransform(mAngle);
            g.TranslateTransform(-(b.Size.Width / 2 - 2), -(b.Size.Height / 2 - 2));
            using (Bitmap lSource = GetBitmap(mCurrentImg))
            {
                g.DrawImage(lSource, new PointF(0, 0));
            }
            // ReplaceStatusImage takes b and disposes the previous frame.
            ReplaceStatusImage(b);
            g.Dispose();
        }

        public Panel GetPanel()
        {
            // Returns the panel that holds the icon and the text.
            return StatusBarPanel;
        }

        //wyświetla nowy obraz statusu i zwalnia poprzedni
        private void ReplaceStatusImage(Image pImage)
        {
            // An image passed here belongs to the PictureBox from then on, and the next
            // replacement disposes it, so callers must not keep using it.
            Image lPrevious = StatusImage.Image;
            StatusImage.Image = pImage;
            if (lPrevious != null)
            {
                lPrevious.Dispose();
            }
        }

        private void Animate()
        {
            mScroll = true;
            // Cancels any pending auto fade-out. The countdown restarts only when the new content
            // comes to rest.
            mClearingTimer.Stop();
            // If the status has already faded out, fading starts at 0 with nothing left to fade;
            // otherwise it starts at 255.
            if (mAutoFadeComplete)
            {
                mFade = false;
                mOpacity = 0;
            }
            else
            {
                mFade = true;
                mOpacity = 255;
            }
            mMovingTimer.Start();
            mFadingTimer.Start();
            mAutoFadeComplete = false;
        }
        private void RotateImg()
        {
            // Resets the angle, so every rotating status starts upright.
            mAngle = 0;
            mDoRotating = true;
        }
        private void StopRotating()
        {
            // Only clears the flag; the rotation timer stops itself on its next tick.
            mDoRotating = false;
        }
        private void AutoFade()
        {
            // Fades the resting content out without moving it. The moving timer has already
            // stopped, so nothing sets mFade back to false.
            this.mFade = true;
            mOpacity = 255;
            mFadingTimer.Start();
            StopRotating();
        }

        public void SetStatus(string pText, StatusDisplayImg pType)
        {
            mNextText = pText;
            mNextImg = pType;
            Animate();
            // Runs after Animate, so rotation left over from an earlier SetStatusRotating does not
            // carry over to the new icon.
            this.StopRotating();
        }

        public void SetStatusRotating(string pText, StatusDisplayImg pType)
        {
            mNextText = pText;
            mNextImg = pType;
            Animate();
            // The angle resets now, but the rotation timer starts only at the swap in the moving
            // tick.
            RotateImg();
        }


        private void SetText(string pText)
        {
            StatusText.Text = pText;
        }
        private void SetDisplayImg(StatusDisplayImg pType)
        {
            // Same mapping as GetBitmap; any value outside the listed cases shows INFO.
            switch (pType)
            {
                case StatusDisplayImg.INFO:
                    StatusImage.Image = Properties.Resources.INFO;
                    break;
                case StatusDisplayImg.FAILURE:
                    StatusImage.Image = Properties.Resources.FAILURE;
                    break;
                case StatusDisplayImg.DELETED:
                    StatusImage.Image = Properties.Resources.DELETED;
                    break;
                case StatusDisplayImg.WORKING:
                    StatusImage.Image = Properties.Resources.WORKING;
                    break;
                case StatusDisplayImg.WORKING_NO_SHADOW:
                    StatusImage.Image = Properties.Resources.WORKING_NO_SHADOW;
                    break;
                case StatusDisplayImg.CONFIG:
                    StatusImage.Image = Properties.Resources.CONFIG;
                    break;
                default:
                    StatusImage.Image = Properties.Resources.INFO;
                    break;
            }
        }

        private Bitmap GetBitmap(StatusDisplayImg pType)
        {
            // Gives the fading and rotation ticks the unaltered source image for each frame they
            // build.
            switch (pType)
            {
                case StatusDisplayImg.INFO:
                    return Properties.Resources.INFO;
                case StatusDisplayImg.FAILURE:
                    return Properties.Resources.FAILURE;
                case StatusDisplayImg.DELETED:
                    return Properties.Resources.DELETED;
                case StatusDisplayImg.WORKING:
                    return Properties.Resources.WORKING;
                case StatusDisplayImg.WORKING_NO_SHADOW:
                    return Properties.Resources.WORKING_NO_SHADOW;
                case StatusDisplayImg.CONFIG:
                    return Properties.Resources.CONFIG;
                default:
                    return Properties.Resources.INFO;
            }
        }

        #region cleanup methods
        public void CloseForm()
        {
            // na wszelki wypadek bedziemy upewnialy sie, ze timer sie wylaczy i bedzie mogl ruszyc garbage collector
            if (mFadingTimer != null)
            {
                // trza usunac evhandlera na wszelki wypadek :)
                mFadingTimer.Tick -= new EventHandler(mFadingTimer_Tick);
                // Detaching the handlers and stopping all four timers before Close keeps any
                // pending tick from running against the closed form.
                mFadingTimer.Stop();
            }
            if (mMovingTimer != null)
            {
                mMovingTimer.Tick -= new EventHandler(mMovingTimer_Tick);
                mMovingTimer.Stop();
            }
            if (mClearingTimer != null)
            {
                mClearingTimer.Tick -= new EventHandler(mClearingTimer_Tick);
                mClearingTimer.Stop();
            }
            if (mRotatingTimer != null)
            {
                mRotatingTimer.Tick -= new EventHandler(mRotatingTimer_Tick);
                mRotatingTimer.Stop();
            }
            Close();
        }
        #endregion
    }
}
