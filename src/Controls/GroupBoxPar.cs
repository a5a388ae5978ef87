using System.Windows.Forms;
using System.Drawing;

namespace ModbusConfigurator.Controls
{
    public class GroupBoxPar : GroupBox
    {
        public GroupBoxPar()
            : base()
        {
            // With UserPaint on, OnPaint below draws the border and the title itself.
            SetStyle(ControlStyles.UserPaint, true);
        }

        private Color _borderColor = Color.Black;
        private ButtonBorderStyle _borderStyle = ButtonBorderStyle.Solid;

        /*! \brief Metoda odpowiada za wyświetlenie ramki odrutu danych.
            * 
            * Funkcja ta odpowiada za wyświetlenie GroupBoxa (ramka okalająca w widoku graficznym).
            * Zawiera w sobie autorski styl z wyróżniającymi się kolorami. Rysuje dodatkowo
            * ramkę wraz z opisem (pierwszy argument w konstruktorze z obiektu GroupBoxa).
            * \param e przyjmuje argument z właściwościami System.Windows.Forms.PaintEventArgs
        */
        protected override void OnPaint(PaintEventArgs e)
        {
            // Get the text size.
            Size text_size = TextRenderer.MeasureText(Text, Font);

            // Find the bounds for the rectangle.
            Rectangle rect = ClientRectangle;
            // The border's top edge sits at half the text height, so it runs through the middle of
            // the title. For example, a 16 px text height moves the top down 8 px and trims 8 px
            // off the height.
            rect.Y += text_size.Height / 2;
            rect.Height -= text_size.Height / 2;

            // Draw the GroupBox.
            ControlPaint.DrawBorder(e.Graphics, rect, _borderColor, _borderStyle);

            // Erase a space for the title.
            rect = ClientRectangle;
            // The title box starts 6 px in from the left and is 4 px wider than the text. Filling
            // it with BackColor hides the border line behind the title.
            rect.X += 6;
            rect.Width = text_size.Width + 4;
            rect.Height = text_size.Height;
            using (SolidBrush lBackBrush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(lBackBrush, rect);
            }

            // Draw the title.
            using (SolidBrush lForeBrush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(Text, Font, lForeBrush, rect);
            }
        }

        /*! \brief Publiczny getter koloru ramki grupowania.
        */
        public Color BorderColor
        {
            // The new colour is stored only; it appears on the next repaint.
            set
            {
                _borderColor = value;
            }
            get
            {
                return _borderColor;
            }
        }

        /*! \brief Publiczny getter stylu ramki grupowania.
        */
        public ButtonBorderStyle BorderStyle
        {
            // The new style is stored only; it appears on the next repaint.
            set
            {
                _borderStyle = value;
            }
            get
            {
                return _borderStyle;
            }
        }
    }
}
