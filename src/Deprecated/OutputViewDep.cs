using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ModbusConfigurator.Deprecated
{
    //Klasa powiązana z TreeNode z drzewa konfiguracji modułów. Odpowiada widokowi pojedynczego wyjścia.
    internal class OutputViewDep
    {

        #region Pola
        /// <summary>
        /// View node in the module configuration tree; Delete removes it from the tree.
        /// </summary>
        public TreeNode mNode;                  //Węzeł powiązany z widokiem
        public TabControl mTabControl;          //Kontrolka z zakładkami
        public Panel mOutputPanel;              //Panel danego widoku wyjścia
        public Output mOutput;                  //Obiekt przechowujący konfigurację wyjścia
        /// <summary>
        /// Node collection of the whole tree, used as the data source of the module ComboBoxes in
        /// the events table.
        /// </summary>
        TreeNodeCollection mNodes;              //Lista węzłów całego drzewa konfiguracji dla ComboBox z listą modułów do sparowania
        /// <summary>
        /// A single BindingSource is passed to all four module ComboBoxes (event rows 1 to 4).
        /// </summary>
        BindingSource mDevicesComboBoxBindSource;   //BindingSource do ustawiania ComboBoxa
        #endregion

        #region Konstruktory
        //Konstruktory
        public OutputViewDep(TreeNode pNode, string pOutputDesc, Panel pMainFormPanel, TreeNodeCollection pNodes)
        {
            mNode = pNode;
            mNodes = pNodes;
            // The BindingSource must exist before CreateOutputViewPanel runs, because
            // CreateEventsTable passes it to every module ComboBox.
            mDevicesComboBoxBindSource = new BindingSource();
            mDevicesComboBoxBindSource.DataSource = mNodes;
            // mOutput is created before the panel because CreateBasicForm reads
            // mOutput.mOutputDesc as the starting text of the description TextBox.
            mOutput = new Output(pOutputDesc);
            // The TabControl is created here, before CreateOutputViewPanel adds both pages to it.
            mTabControl = new TabControl();
            mTabControl.Size = pMainFormPanel.Size;
            CreateOutputViewPanel(pMainFormPanel);
        }
        #endregion

        #region Metody
        //Metody

        //Metoda zwracająca panel danego widoku
        public Panel GetPanel()
        {
            return mOutputPanel;

        }

        //Metoda usuwająca panel ze wszystkimi kontrolkami oraz węzeł powiązany z widokiem
        public void Delete()
        {
            // The panel is disposed but the field is not cleared, so GetPanel still returns the
            // disposed panel after this call.
            if (mOutputPanel != null)
            {
                if (mOutputPanel.Controls.Count > 0)
                {
                    // Children are disposed from the last index down. Disposing a control removes
                    // it from its parent's Controls, which shifts the later indices, so a forward
                    // loop would skip every other child.
                    for (int j = mOutputPanel.Controls.Count - 1; j >= 0; j--)
                    {
                        mOutputPanel.Controls[j].Dispose();
                    }
                }
                mOutputPanel.Dispose();
            }
            if (mNode != null)
            {
                // Removing the node detaches the view from the configuration tree.
                mNode.Remove();
            }
        }
        //Metoda do tworzenia zakładki (TabPage) o podanej nazwie i z kontrolkami (jedna kolumna)
        TabPage CreateTabPage(string pPageName, params Control[] pControls)
        {
            TabPage page = new TabPage(pPageName);
            // The Name matches the text, so the page can also be found by key in TabPages.
            page.Name = pPageName;
            for (int i = 0; i < pControls.Length; i++)
            {
                page.Controls.Add(pControls[i]);
            }
            return page;
        }

        //Metoda do tworzenia całego panelu z widoku pojedynczego wyjścia
        void CreateOutputViewPanel(Panel pMainFormPanel)
        {
            // Builds two tabs. The first holds basic settings, delays and other options in rows 0
            // to 2 of a single column. The second holds the input reactions and then the DWA
            // groups.
            Panel panel = new Panel();
            panel.Size = pMainFormPanel.Size;
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Visible = true;
            //Tworzenie tabel - zestawów kontrolek na kolejnych zakładkach
            TableLayoutPanel basicForm = CreateBasicForm();
            TableLayoutPanel dwaTable = CreateDWATable();
            TableLayoutPanel eventsTable = CreateEventsTable();
            TableLayoutPanel delaysTable = CreateDelaysTable();
            TableLayoutPanel additionalTable = CreateAdditionalConfigTable();
            //Table layouty przechowo parametry
            TableLayoutPanel parameters = CreateTableLayout(1, true);
            //Dodanie do parameters kontrolek parametrów
            parameters.Controls.Add(ControlsCreator.CreateGroupBoxPar(basicForm, "Ustawienia wyjścia", AnchorStyles.Left), 0, 0);
            parameters.Controls.Add(ControlsCreator.CreateGroupBoxPar(delaysTable, "Konfiguracja czasów", AnchorStyles.Left), 0, 1);
            parameters.Controls.Add(ControlsCreator.CreateGroupBoxPar(additionalTable, "Inne", AnchorStyles.Left), 0, 2);
            //Table layouty przechowujace reakcje
            TableLayoutPanel reactions = CreateTableLayout(1, true);
            //Dodanie do reactions kontrolek reakcji
            reactions.Controls.Add(ControlsCreator.CreateGroupBoxPar(eventsTable, "Reakcja na wejścia", AnchorStyles.Left), 0, 0);
            reactions.Controls.Add(ControlsCreator.CreateGroupBoxPar(dwaTable, "Grupy DWA", AnchorStyles.Left), 0, 1);

            //Tworzenie zakładek
            TabPage pageParams = CreateTabPage("Ustawienia wyjścia", parameters);
            TabPage pageReactions = CreateTabPage("Reakcje na zdarzenia", reactions);

            //Dodawanie zakłądek do TabControl stworzonej w konstruktorze
            mTabControl.TabPages.Add(pageParams);
            mTabControl.TabPages.Add(pageReactions);
            //Dodaje tabcontrol do panelu
            panel.Controls.Add(mTabControl);
            //Zapamiętuje utworzony panel jako panel widoku
            mOutputPanel = panel;
        }

        //Metoda do tworzenia tabel TableLayoutPanel
        TableLayoutPanel CreateTableLayout(int pCols, bool pAutoSize)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.AutoScroll = true;
            table.AutoSize = pAutoSize;
            //Ustawia rozmiar tabeli na podaną liczbę kolumn
            table.ColumnCount = pCols;

            // Clearing the styles leaves exactly pCols styles, one for each column.
            table.ColumnStyles.Clear();
            for (int i = 0; i < pCols; i++)
            {
                if (pAutoSize)
                {
                    table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                }
                else
                {
                    table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
                }
            }

            return table;
        }

        //Metoda do tworzenia tabeli z kontrolkami podstawowymi
        TableLayoutPanel CreateBasicForm()
        {
            //Tworzy nową tabelę z ComboBox'em dla podstawowej konfiguracji wyjścia
            TableLayoutPanel newTable = CreateTableLayout(2, true);
            //Teksty - opisy ustawień
            ControlsCreator.AddLabelToTable(0, 0, "Numer wyjścia:", newTable); ;
            ControlsCreator.AddLabelToTable(0, 1, "Opis wyjścia:", newTable); ;
            //Kontrolka - ComboBox dla wyboru numeru wyjścia
            ControlsCreator.AddComboBoxToTable(1, 0, null, newTable, OutputNumberChanged, "OutputNumberComboBox");
            //Kontrolka - Textbox dla opisu wyjścia
            ControlsCreator.AddTextBoxToTable(1, 1, mOutput.mOutputDesc, newTable, DescriptionChanged, "OutputDescriptionTextBox");

            return newTable;
        }

        //Metoda do tworzenia tabeli z kontrolkami dla reakcji na kolejne grupy DWA
        TableLayoutPanel CreateDWATable()
        {
            //Tworzy nową tabelę z TableLayoutPanel
            TableLayoutPanel newTable = CreateTableLayout(5, true);
            for (int i = 0; i < newTable.ColumnCount; i++)
            {
                newTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            }

            //Dodawanie CheckBoxów dla kolejnych grup DWA
            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 5; c++)
                {
                    ControlsCreator.AddCheckBoxToTable(c, r, (r * 5 + c + 1).ToString(), false, newTable, DWACheckBoxesChanged, "DWACheckBox" + (r * 5 + c + 1).ToString());
                }
            }

            return newTable;
        }

        //Metoda do tworzenia tabeli do ustawień reakcji wyjścia na wejścia
        TableLayoutPanel CreateEventsTable()
        {
            //Liczba wierszy - pól do ustawień zdarzeń
            int RowsNumber = 4;
            //Tworzenie tabeli z kontrolkami
            TableLayoutPanel newTable = CreateTableLayout(4, true);
            //Ustawia wiersz komórek opisowych tabeli
            ControlsCreator.AddLabelToTable(0, 0, "Zdarzenie aktywne", newTable);
            ControlsCreator.AddLabelToTable(1, 0, "Moduł", newTable);
            ControlsCreator.AddLabelToTable(2, 0, "Numer wejścia", newTable);
            ControlsCreator.AddLabelToTable(3, 0, "Tryb wyzwalania", newTable);
            //Ustawia pozostałe kontrolki - najpierw checkboxy
            for (int r = 1; r <= RowsNumber; r++)
            {
                //Tworzy checkbox do ustawienia aktywności zdarzenia
                ControlsCreator.AddCheckBoxToTable(0, r, "", false, newTable, EventsChanged, "EventActiveRow" + r.ToString());
                //ComboBox z listą modułów DIOX
                ControlsCreator.AddComboBoxToTableBS(1, r, new System.Drawing.Size(150, 25), this.mDevicesComboBoxBindSource, newTable, EventsChanged, "EventModuleRow" + r.ToString());
                //Combobox tworzony jest bez zawartości, bo zależny jest od modułu - wyboru użytkownika
                ControlsCreator.AddComboBoxToTable(2, r, null, newTable, EventsChanged, "EventInputRow" + r.ToString());
                //ComboBox z trybem wyzwalania
                ControlsCreator.AddComboBoxToTable(3, r, InputEventTriggerType.EnableTriggerTypes, newTable, EventsChanged, "EventTriggerRow" + r.ToString());
            }

            return newTable;
        }

        //Metoda do tworzenia tabeli do ustawień opóźnień dla wyjścia
        TableLayoutPanel CreateDelaysTable()
        {
            //Tworzenie tabeli z kontrolkami
            TableLayoutPanel newTable = CreateTableLayout(2, true);
            //Opisy pól
            ControlsCreator.AddLabelToTable(0, 0, "Opóźnienie uruchomienia wyjścia:", newTable);
            ControlsCreator.AddLabelToTable(0, 1, "Czas załączenia wyjścia:", newTable);
            //Dodaje numeric w odpowiedniej kolumnie z parametrami
            ControlsCreator.AddNumericToTable(1, 0, 0, 30000, 0, newTable, DelaysChanged, "OutputDelayNumeric");
            ControlsCreator.AddNumericToTable(1, 1, 300, 60000, 1, newTable, DelaysChanged, "OutputDurationNumeric");

            return newTable;
        }

        //Metoda do tworzenia tabeli z kontrolkami dla dodatkowych parametrów
        TableLayoutPanel CreateAdditionalConfigTable()
        {
            //Teksty - opisy ustawień
            TableLayoutPanel newTable = CreateTableLayout(2, true);
            ControlsCreator.AddLabelToTable(0, 0, "Kasowanie wyjścia poprzez DWA:", newTable);
            ControlsCreator.AddLabelToTable(0, 1, "Resetowanie licznika czasu od DWA:", newTable);
            //CheckBoxy w drugiej kolumnie
            ControlsCreator.AddCheckBoxToTable(1, 0, "", true, newTable, AdditionalConfigChanged, AnchorStyles.Left, "DWAOutputDisableCheckBox");
            ControlsCreator.AddCheckBoxToTable(1, 1, "", true, newTable, AdditionalConfigChanged, AnchorStyles.Left, "DWAOutputTmrResetCheckBox");

            return newTable;
        }

        //Funkcje obsługi zdarzeń
        void OutputNumberChanged(object sender, EventArgs e)
        {
        }

        //Zmiana w polu opisu wyjścia
        void DescriptionChanged(object sender, EventArgs e)
        {
            //Kontrolka-sender zostaje przekonwertowana na obiekt TextBox
            TextBox tb = sender as TextBox;
            // The `as` cast gives null for a sender that is not a TextBox, so such calls are
            // ignored.
            if (tb != null)
            {
                mOutput.mOutputDesc = tb.Text;
            }
        }

        //Zmiana w polach do ustawiania grup DWA dla wyjścia
        void DWACheckBoxesChanged(object sender, EventArgs e)
        {
            //Kontrolka-sender zostaje przekonwertowana na obiekt CheckBox
            CheckBox cb = sender as CheckBox;
            if (cb != null && cb.Name.Contains("DWACheckBox"))
            {
                //Ustawienia grup wg CheckBox'ów - ustawia w elemencie tablicy odpowiadającej numerowi grupy DWA
                string number = cb.Name.Replace("DWACheckBox", "");
                // In the default unchecked context, a suffix of "0" wraps to 255, and the upper
                // bound below rejects it.
                Byte groupNumber = (Byte)(Convert.ToByte(number) - 1);
                // Only indices 0 to 14 reach mReactToDWANumber, which matches the 15 check boxes.
                if (groupNumber >= 0 && groupNumber <= 14)
                {
                    mOutput.mReactToDWANumber[groupNumber] = cb.Checked;
                }
            }
        }

        //Zmiana w polach do ustawiania reakcji na wejścia
        void EventsChanged(object sender, EventArgs e)
        {
        }

        //Zmiana w polach do ustawiania opóźnień
        void DelaysChanged(object sender, EventArgs e)
        {
        }
        //Zmiana w polach do ustawiania innych parametrów wyjścia
        void AdditionalConfigChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
