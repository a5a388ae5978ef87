/*
 * A combo box that paints its own items. The selected entry gets a configurable background colour,
 * Gray by default, other entries use the control's BackColor, and all text uses its ForeColor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ModbusConfigurator.Controls
{
    class HighlightedComboBox : ComboBox
    {
        //Settings
        public DrawMode DrawMode
        {
            // Hides the inherited DrawMode: a value set through this type is only stored here, and
            // the OwnerDrawFixed mode set on base in the constructor stays in effect.
            get;
            set;
        }

        public Color HighlightColor
        {
            get;
            set;
        }

        public HighlightedComboBox()
        {
            base.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            HighlightColor = Color.Gray;
            DrawItem += new DrawItemEventHandler(HighlightedComboBox_DrawItem);
        }



        private void HighlightedComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can be raised with index -1, for example when nothing is selected, and
            // there is no item text to draw then.
            if (e.Index < 0)
                return;
            ComboBox cmb = sender as ComboBox;
#pragma warning disable 618
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                using (SolidBrush lBrush = new SolidBrush(HighlightColor))
                {
                    e.Graphics.FillRectangle(lBrush, e.Bounds);
                }
            }

            else
            {
                using (SolidBrush lBrush = new SolidBrush(cmb.BackColor))
                {
                    e.Graphics.FillRectangle(lBrush, e.Bounds);
                }
            }

            using (SolidBrush lBrush = new SolidBrush(cmb.ForeColor))
            {
                // Text is drawn from the item's top-left corner, without vertical centring.
                e.Graphics.DrawString(cmb.Items[e.Index].ToString(), e.Font, lBrush, new PointF(e.Bounds.X, e.Bounds.Y));
            }
            e.DrawFocusRectangle();
        }
    }
}
