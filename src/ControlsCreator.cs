/*
 * Builds WinForms controls in code and either adds them to one cell of a TableLayoutPanel, given
 * as column and row, or wraps one control in a group box that is handed back. Each table helper
 * runs the same steps: create the control, set its layout and first value, attach the optional
 * handler, then add it at (pColumn, pRow). The overloads differ only by an anchor, a fixed size or
 * a Name. A Name lets the control be looked up later by key in its parent's Controls collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ModbusConfigurator.Controls;

namespace ModbusConfigurator
{
    /// <summary>
    /// Holds no state, so the helpers can be called in any order. Each call creates a new control,
    /// and the panel's Controls collection then holds it.
    /// </summary>
    public static class ControlsCreator
    {
        #region AddToTableControls
        public static void AddLabelToTable(int pColumn, int pRow, string pText, TableLayoutPanel pPanel)
        {
            // The 8 px top margin moves the text down inside its cell, and AutoSize lets the label
            // grow to fit its text.
            Label l = new Label();
            l.Anchor = AnchorStyles.Left;
            l.AutoSize = true;
            l.Text = pText;
            l.Margin = new Padding(0, 8, 0, 0);
            pPanel.Controls.Add(l, pColumn, pRow);
        }
        public static void AddLabelToTable(int pColumn, int pRow, string pText, TableLayoutPanel pPanel, Size pSize)
        {
            Label l = new Label();
            l.Anchor = AnchorStyles.Left;
            // AutoSize is off so that pSize is kept, and text that doesn't fit cannot make the
            // label bigger.
            l.AutoSize = false;
            l.Size = pSize;
            l.Text = pText;
            l.Margin = new Padding(0, 8, 0, 0);
            pPanel.Controls.Add(l, pColumn, pRow);
        }
        public static void AddLabelToTable(int pColumn, int pRow, string pText, AnchorStyles pAnchorStyles, TableLayoutPanel pPanel)
        {
            Label l = new Label();
            // Same as the first overload except that the caller picks which cell edges the label
            // anchors to.
            l.Anchor = pAnchorStyles;
            l.AutoSize = true;
            l.Text = pText;
            l.Margin = new Padding(0, 8, 0, 0);
            pPanel.Controls.Add(l, pColumn, pRow);
        }

        public static void AddCheckBoxToTable(int pColumn, int pRow, string pCaption, bool pChecked, TableLayoutPanel pPanel, EventHandler pEvH)
        {
            CheckBox cb = new CheckBox();
            cb.Anchor = AnchorStyles.None;
            cb.AutoSize = false;
            // With AutoSize off, the width is capped at 40 px, so a long caption is clipped rather
            // than widening the column. The height cap is the box's own default height at the
            // moment it is created.
            cb.MaximumSize = new Size(40, cb.Size.Height);
            // A null caption becomes an empty string, so the box then shows only its square.
            if (pCaption != null)
            {
                cb.Text = pCaption;
            }
            else
            {
                cb.Text = "";
            }
            // Checked is set before the handler is attached, so the starting state does not raise
            // CheckedChanged.
            cb.Checked = pChecked;
            if (pEvH != null)
                cb.CheckedChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(cb, pColumn, pRow);
        }
        public static void AddCheckBoxToTable(int pColumn, int pRow, string pCaption, bool pChecked, TableLayoutPanel pPanel, EventHandler pEvH, string pControlName)
        {
            CheckBox cb = new CheckBox();
            cb.Anchor = AnchorStyles.None;
            cb.AutoSize = false;
            // A Name makes the box reachable by key, e.g. panel.Controls[pControlName].
            cb.Name = pControlName;
            cb.MaximumSize = new Size(40, cb.Size.Height);
            if (pCaption != null)
            {
                cb.Text = pCaption;
            }
            else
            {
                cb.Text = "";
            }
            cb.Checked = pChecked;
            if (pEvH != null)
                cb.CheckedChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(cb, pColumn, pRow);
        }
        public static void AddCheckBoxToTable(int pColumn, int pRow, string pCaption, bool pChecked, TableLayoutPanel pPanel, EventHandler pEvH, AnchorStyles pAnchorStyle, string pControlName)
        {
            CheckBox cb = new CheckBox();
            // Takes its anchor from the caller; otherwise it matches the named overload above.
            cb.Anchor = pAnchorStyle;
            cb.AutoSize = false;
            cb.Name = pControlName;
            cb.MaximumSize = new Size(40, cb.Size.Height);
            if (pCaption != null)
            {
                cb.Text = pCaption;
            }
            else
            {
                cb.Text = "";
            }
            cb.Checked = pChecked;
            if (pEvH != null)
                cb.CheckedChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(cb, pColumn, pRow);
        }

        public static void AddNumericToTable(int pColumn, int pRow, int pDefValue, int pMaxValue, int pMinValue, TableLayoutPanel pPanel, EventHandler pEvH)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Anchor = AnchorStyles.None;
            nud.AutoSize = false;
            // Maximum and Minimum are set before Value, because NumericUpDown throws
            // ArgumentOutOfRangeException for a Value outside [Minimum, Maximum]. For example, min
            // 1, max 247 and default 0 throws here. Setting Maximum below the current Minimum,
            // which starts at 0, first pulls Minimum down, so a range such as -10..-1 still works.
            nud.Maximum = pMaxValue;
            nud.Minimum = pMinValue;
            nud.Value = pDefValue;
            if (pEvH != null)
                nud.ValueChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(nud, pColumn, pRow);
        }
        public static void AddNumericToTable(int pColumn, int pRow, int pDefValue, int pMaxValue, int pMinValue, TableLayoutPanel pPanel, EventHandler pEvH, string pControlName)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Anchor = AnchorStyles.None;
            nud.AutoSize = false;
            nud.Maximum = pMaxValue;
            nud.Minimum = pMinValue;
            nud.Value = pDefValue;
            nud.Name = pControlName;
            if (pEvH != null)
                nud.ValueChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(nud, pColumn, pRow);
        }
        
        public static void AddComboBoxToTable(int pColumn, int pRow, string[] pItems, TableLayoutPanel pPanel, EventHandler pEvH)
        {
            ComboBox cbx = new ComboBox();
            cbx.Anchor = AnchorStyles.None;
            cbx.AutoSize = true;
            if (pItems != null)
            {
                cbx.Items.AddRange(pItems);
                // A non-null pItems must hold at least one entry, because index 0 is selected at
                // once. With null, the box starts empty and nothing is selected.
                cbx.SelectedIndex = 0;
            }
            if (pEvH != null)
                cbx.SelectedIndexChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(cbx, pColumn, pRow);
        }
        public static void AddComboBoxToTable(int pColumn, int pRow, string[] pItems, TableLayoutPanel pPanel, EventHandler pEvH, string pControlName)
        {
            ComboBox cbx = new ComboBox();
            cbx.Anchor = AnchorStyles.None;
            cbx.AutoSize = true;
            cbx.Name = pControlName;
            if (pItems != null)
            {
                cbx.Items.AddRange(pItems);
                cbx.SelectedIndex = 0;
            }
            if (pEvH != null)
                cbx.SelectedIndexChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(cbx, pColumn, pRow);
        }
        public static void AddComboBoxToTableBS(int pColumn, int pRow, Size pSize, BindingSource pDataSource, TableLayoutPanel pPanel, EventHandler pEvH)
        {
            ComboBox cbx = new ComboBox();
            cbx.Anchor = AnchorStyles.None;
            cbx.Size = pSize;
            // pDataSource is wrapped in a BindingSource of its own, so this box keeps its own
            // current position, separate from other controls bound to the same source.
            BindingSource BSAux = new BindingSource();
            BSAux.DataSource = pDataSource;
            // Each bound item must expose a Text property, because that property is what the box
            // displays.
            cbx.DisplayMember = "Text";
            cbx.DataSource = BSAux;
            // An empty bound list leaves the box without a selection instead of failing on index
            // 0.
            if (cbx.Items.Count > 0)
            {
                cbx.SelectedIndex = 0;
            }
            if (pEvH != null)
                cbx.SelectedIndexChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(cbx, pColumn, pRow);
        }
        public static void AddComboBoxToTableBS(int pColumn, int pRow, Size pSize, BindingSource pDataSource, TableLayoutPanel pPanel, EventHandler pEvH, string pControlName)
        {
            ComboBox cbx = new ComboBox();
            cbx.Anchor = AnchorStyles.None;
            cbx.Size = pSize;
            cbx.Name = pControlName;
            BindingSource BSAux = new BindingSource();
            BSAux.DataSource = pDataSource;
            cbx.DisplayMember = "Text";
            cbx.DataSource = BSAux;
            if (cbx.Items.Count > 0)
            {
                cbx.SelectedIndex = 0;
            }
            if (pEvH != null)
                cbx.SelectedIndexChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(cbx, pColumn, pRow);
        }


        public static void AddTextBoxToTable(int pColumn, int pRow, string pDefText, TableLayoutPanel pPanel, EventHandler pEvH)
        {
            TextBox tbx = new TextBox();
            tbx.Anchor = AnchorStyles.Left;
            tbx.AutoSize = false;
            // Text is set before TextChanged is attached, so the default text does not raise the
            // handler.
            tbx.Text = pDefText;
            if (pEvH != null)
                tbx.TextChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(tbx, pColumn, pRow);
        }
        public static void AddTextBoxToTable(int pColumn, int pRow, string pDefText, TableLayoutPanel pPanel, EventHandler pEvH, string pControlName)
        {
            TextBox tbx = new TextBox();
            tbx.Anchor = AnchorStyles.Left;
            tbx.AutoSize = false;
            tbx.Text = pDefText;
            tbx.Name = pControlName;
            if (pEvH != null)
                tbx.TextChanged += new EventHandler(pEvH);
            pPanel.Controls.Add(tbx, pColumn, pRow);
        }
        #endregion AddToTableControls

        #region methods
        
        public static GroupBox CreateGroupBox(Control pControl, string pText, AnchorStyles pAnchorStyles)
        {
            GroupBox gb = new GroupBox();
            gb.Text = pText;
            gb.FlatStyle = FlatStyle.System;
            gb.Anchor = pAnchorStyles;
            gb.AutoSize = true;
            // The child is placed 10 px from the left and 18 px from the top so it sits below the
            // caption. AutoSize then grows the box to hold it. The box is returned without a
            // parent, and the caller must add it somewhere.
            pControl.Location = new Point(10, 18);
            gb.Controls.Add(pControl);
            return gb;
        }
        /// <summary>
        /// Unlike CreateGroupBox, the size is computed once, as the child's size plus 20 in each
        /// direction. A 200×100 child gives a 220×120 box: 10 px on the left and right, but only 2
        /// px below, since the child starts at y 18. Resizing the child later does not resize the
        /// box.
        /// </summary>
        public static GroupBoxPar CreateGroupBoxPar(Control pControl, string pText, AnchorStyles pAnchorStyles)
        {
            GroupBoxPar gb = new GroupBoxPar();
            gb.BorderColor = Color.Black;
            gb.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            // The caption doubles as the Name, so the box can be found by key using its caption
            // text.
            gb.Name = pText;
            gb.TabIndex = 10;
            gb.TabStop = false;
            gb.Text = pText;
            gb.Controls.Add(pControl);
            pControl.Location = new Point(10, 18);
            gb.Size = new Size(pControl.Size.Width + 20, pControl.Size.Height + 20);
            return gb;
        }
        #endregion methods
    }
}
