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
            DrawItem += new DrawItemEventHandler(AdvancedComboBox_DrawItem);
        }



        private void AdvancedComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            ComboBox cmb = sender as ComboBox;
#pragma warning disable 618
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(new SolidBrush(HighlightColor), e.Bounds);
            }

            else
            {
                e.Graphics.FillRectangle(new SolidBrush(cmb.BackColor), e.Bounds);
            }

            e.Graphics.DrawString(cmb.Items[e.Index].ToString(), e.Font, new SolidBrush(cmb.ForeColor), new PointF(e.Bounds.X, e.Bounds.Y));
            e.DrawFocusRectangle();
        }
    }
}
