/*
 * Edits one input of a device through a panel that is hosted in the main form: a drop-down picks
 * the input's zero-based slot number and a text box holds its description. Both constructors fill
 * the controls and then set mNotifyOnChanges, so PropertyChanged is only raised once construction
 * is done. After that, the change handlers write control values back into mInput, rename the tree
 * node, and move this view and its Input between slots of the parent device's mInputsView and
 * mInputs arrays. StoreFormDataInStruct copies the current control state into a new Input for
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;


namespace ModbusConfigurator
{
    [Serializable()]
    public partial class InputView : Form
    {
        public Panel mInputPanel;
        public TreeNode mNode;
        private DeviceView mParent;
        public Input mInput;
        /// <summary>
        /// Slot index the drop-down held before the current change; used to revert a rejected
        /// selection and to ignore re-selecting the same slot.
        /// </summary>
        private Int32 mPreviouslySelectedInputNumber;
        private bool mSuspendEvents;
        private bool mNotifyOnChanges;

        /// <summary>
        /// Returns an empty string once Delete has cleared mInput.
        /// </summary>
        public String FullInputDesc
        {
            get
            {
                if (mInput != null)
                {
                    return mInput.mFullInputDesc;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (mInput != null)
                {
                    mInput.mFullInputDesc = value;
                }
            }
        }

        /// <summary>
        /// pInputNumber is zero-based while the drop-down shows one-based text, e.g. 2 selects item
        /// "3"; Initialize is skipped for zero inputs because setting SelectedIndex on an empty
        /// combo box would throw.
        /// </summary>
        public InputView(TreeNode pNode, Panel pMainFormPanel, Byte pInputNumber, Byte pDeviceNumberOfInputs, DeviceView pParent)
        {
            InitializeComponent();

            mParent = pParent;
            mNode = pNode;

            mInput = new Input(pDeviceNumberOfInputs, pInputNumber);
            mInput.mInputNumber = pInputNumber;
            mInput.mDeviceNumberOfInputs = pDeviceNumberOfInputs;

            mInputPanel = mPanel;
            mInputPanel.Size = pMainFormPanel.Size;

            if (mInput.mDeviceNumberOfInputs > 0)
            {
                Initialize();
            }

            mNotifyOnChanges = true;
        }

        /// <summary>
        /// Builds the view around an Input loaded from file, so no defaults are applied and the
        /// controls are filled from pInput.
        /// </summary>
        public InputView(TreeNode pNode, Panel pMainFormPanel, DeviceView pParent, Input pInput)
        {
            InitializeComponent();
            
            mParent = pParent;
            mNode = pNode;
           
            mInputPanel = mPanel;
            mInputPanel.Size = pMainFormPanel.Size;

            mInput = pInput;

            SetLoadedFormValues();

            mNotifyOnChanges = true;
        }

        // EVENTS
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// pDesc becomes the PropertyName of the event args; callers pass a readable phrase rather
        /// than a property name.
        /// </summary>
        private void RaiseValueChanged(String pDesc)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(pDesc));
        }

        // Loads input values into controls
        private void SetLoadedFormValues()
        {
            if (mInput.mDeviceNumberOfInputs > 0)
            {
                SuspendEvents();
                for (int i = 0; i < mInput.mDeviceNumberOfInputs; i++)
                {
                    InputNumberComboBox.Items.Add((i + 1).ToString());
                }

                // Events are suspended here so setting the selection does not run the slot-moving
                // logic of the change handler while loading.
                InputNumberComboBox.SelectedIndex = mInput.mInputNumber;
                mPreviouslySelectedInputNumber = InputNumberComboBox.SelectedIndex;

                InputNumberComboBox.SelectedIndex = mInput.mInputNumber;
                UnsuspendEvents();
                // Set after events are resumed so TextChanged runs RefreshDesc, which rebuilds the
                // node text, e.g. "Wejście #3".
                InputDescTextBox.Text = mInput.mInputDesc;
            }
        }

        private void SuspendEvents()
        {
            mSuspendEvents = true;
        }

        private void UnsuspendEvents()
        {
            mSuspendEvents = false;
        }

        public Panel GetPanel()
        {
            return mInputPanel;
        }

        // Deletes the InputView object from memory, deletes node and panel along with its controls
        public void Delete()
        {
            if (mPanel != null)
            {
                if (mInputPanel.Controls.Count > 0)
                {
                    // Children are disposed from the end because disposing a control removes it
                    // from its parent's collection, which shifts lower indices.
                    for (int j = mInputPanel.Controls.Count - 1; j >= 0; j--)
                    {
                        mInputPanel.Controls[j].Dispose();
                    }
                }
                mInputPanel.Dispose();
                mInputPanel = null;
                // Frees this input's entry in the device's mInputs array, using its current
                // number, before mInput is dropped.
                mParent.mDevice.mInputs[mInput.mInputNumber] = null;
                mInput = null;
            }

            // Remove node
            if (mNode != null)
            {
                mNode.Remove();
            }
        }


        // Initialize
        private void Initialize()
        {
            // Initialize combo box for selecting inputs
            for (int i = 0; i < mInput.mDeviceNumberOfInputs; i++)
            {
                // Items are the texts "1" to N, so item index equals the zero-based input number.
                InputNumberComboBox.Items.Add((i + 1).ToString());
            }

            InputNumberComboBox.SelectedIndex = mInput.mInputNumber;
            mPreviouslySelectedInputNumber = InputNumberComboBox.SelectedIndex;

            // Events are not suspended on this path, so this assignment and the selection above
            // also run the change handlers; PropertyChanged stays silent because mNotifyOnChanges
            // is still false during construction.
            InputDescTextBox.Text = "Wejście";
            mInput.mInputDesc = InputDescTextBox.Text;
            // Builds the default full description, e.g. input number 0 gives "Wejście #1".
            mInput.mFullInputDesc = mInput.mInputDesc + " #" + (mInput.mInputNumber + 1).ToString();
        }

        // Reload input items
        private void ReloadInputs()
        {
            // i captures the starting count, so the loop removes every item even though Count
            // shrinks with each RemoveAt(0).
            for (int i = InputNumberComboBox.Items.Count, j = 0; j < i; j++)
            {
                InputNumberComboBox.Items.RemoveAt(0);
            }

            mInput.mDeviceNumberOfInputs = mParent.mDevice.mNumberOfInputs;
            
            if (mInput.mDeviceNumberOfInputs > 0)
            {
                Initialize();
            }
        }

        // refreshes input desc based on input geometry
        private void RefreshDesc()
        {
            // Writes the drop-down index and text back into mInput and labels the node with a
            // one-based number, e.g. text "Pompa" at index 4 gives "Pompa #5".
            mInput.mInputNumber = (Byte)InputNumberComboBox.SelectedIndex;
            mInput.mInputDesc = InputDescTextBox.Text;
            mNode.Text = InputDescTextBox.Text + " #" + (InputNumberComboBox.SelectedIndex + 1).ToString();
            mInput.mFullInputDesc = mNode.Text;
        }

        private void InputNumberComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Block events if mSuspendEvents is true, ie. during initialization procedure
            if (mSuspendEvents)
                return;

            // distribute event
            if (mNotifyOnChanges)
                RaiseValueChanged("Input number changed");

            Int32 tmpLastChosenIndex;

            // Check if combobox item already exists, and if selected index isn't the same already
            if (mParent.mDevice.mInputsView[InputNumberComboBox.SelectedIndex] != null)
            {
                if (InputNumberComboBox.SelectedIndex == mPreviouslySelectedInputNumber)
                {
                    return;
                }
                // The slot is refused when its occupant's own number matches it. The revert
                // re-enters this handler, which returns early because this view sits in that
                // previous slot and equals mPreviouslySelectedInputNumber.
                if (mParent.mDevice.mInputsView[InputNumberComboBox.SelectedIndex].mInput.mInputNumber ==
                    InputNumberComboBox.SelectedIndex)
                {
                    System.Windows.Forms.MessageBox.Show("Wejście o numerze " + (InputNumberComboBox.SelectedIndex + 1).ToString() + " jest już zajęte.",
                                                         "Błąd zmiany numeru wejścia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    InputNumberComboBox.SelectedIndex = mPreviouslySelectedInputNumber;
                }
            }
            else
            {
                // On a master device with SWA enabled, index 7, shown as input 8, cannot be
                // chosen, and the selection is reverted.
                if (mParent.mIsMaster && mParent.IsSWAEnabled() &&
                    InputNumberComboBox.SelectedIndex == 7)
                {
                    System.Windows.Forms.MessageBox.Show("W przypadku współpracy z SWA, wejście 8 jest niedostępne. Aby z niego skorzystać, odznacz opcję \"Współpraca z SWA\".",
                                                            "Błąd zmiany numeru wejścia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    InputNumberComboBox.SelectedIndex = mPreviouslySelectedInputNumber;
                    return;
                }

                tmpLastChosenIndex = -1;
                // Finds the slot this view currently occupies by scanning the whole array; -1
                // means it is not registered.
                for (Int32 j = 0; j < mParent.mDevice.mInputsView.Length; j++)
                {
                    if (this.Equals(mParent.mDevice.mInputsView[j]))
                    {
                        tmpLastChosenIndex = j;
                    }
                }
                
                if (tmpLastChosenIndex >= 0)
                {
                    // The view and its Input are written to the new slot before the old slot is
                    // cleared; the new slot was empty, so the two indices differ.
                    mParent.mDevice.mInputsView[InputNumberComboBox.SelectedIndex] = this;
                    mParent.mDevice.mInputs[InputNumberComboBox.SelectedIndex] = mInput;
                    mParent.mDevice.mInputs[tmpLastChosenIndex] = null;
                    mParent.mDevice.mInputsView[tmpLastChosenIndex] = null;

                    mInput.mInputNumber = (Byte)InputNumberComboBox.SelectedIndex;
                }
                else
                {
                    Log.AddToDebugLog("InputView: Cannot change input number: " + tmpLastChosenIndex.ToString() + ", " + mParent.mDevice.mOutputsView.Length.ToString());
                }

                // Runs whether or not the move succeeded, so the node text always follows the
                // drop-down.
                RefreshDesc();
            }

            // Remembers the accepted or reverted selection for the next change.
            mPreviouslySelectedInputNumber = InputNumberComboBox.SelectedIndex;
        }

        private void InputDescTextBox_TextChanged(object sender, EventArgs e)
        {
            // Block events if mSuspendEvents is true, ie. during initialization procedure
            if (mSuspendEvents)
                return;

            // distribute event
            if (mNotifyOnChanges)
                RaiseValueChanged("Description changed");

            // Every edit of the description renames the tree node and updates mInput.
            RefreshDesc();
        }

        // Store form values and restore back when de-serializing from file
        public void StoreFormDataInStruct(out Input pInput)
        {
            // The saved Input is filled from the controls and from the parent device's input count
            // rather than copied from mInput; the number stored is the zero-based drop-down index.
            Input tmpInput = new Input(0, 0);

            tmpInput.mDeviceNumberOfInputs = mParent.mDevice.mNumberOfInputs;
            tmpInput.mFullInputDesc = mNode.Text;
            tmpInput.mInputDesc = InputDescTextBox.Text;
            tmpInput.mInputNumber = (Byte)InputNumberComboBox.SelectedIndex;

            pInput = tmpInput;
        }


    }

}
