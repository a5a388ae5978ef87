/*
 * Holds the column captions and tooltips for the input and output tables as two parallel arrays.
 * Both arrays are indexed by column position, so the entry at a given index in one array belongs
 * to the same column in the other.
 */
namespace ModbusConfigurator
{
    /// <summary>
    /// Nagłówki i podpowiedzi kolumn tabel wejść i wyjść (kolejność jak w DeviceView.StoreInputDataInRow/StoreOutputDataInRow)
    /// </summary>
    public static class DataGridViewTexts
    {
        /// <summary>
        /// Both arrays have 28 entries: type, number and description, then fifteen DWA columns,
        /// then buzzer, four events, three time values and two reset flags. Adding or moving a
        /// column needs the same change in both arrays.
        /// </summary>
        public static string[] COLUMN_STRINGS =
        {
            "Typ",
            "Numer",
            "Opis",
            "DWA 1",
            "DWA 2",
            "DWA 3",
            "DWA 4",
            "DWA 5",
            "DWA 6",
            "DWA 7",
            "DWA 8",
            "DWA 9",
            "DWA 10",
            "DWA 11",
            "DWA 12",
            "DWA 13",
            "DWA 14",
            "DWA 15",
            "Buzzer",
            "Zdarzenie 1",
            "Zdarzenie 2",
            "Zdarzenie 3",
            "Zdarzenie 4",
            "Opóźnienie",
            "Czas załączenia",
            "Opóźnienie wyłączenia",
            "Reset od DWA",
            "Reset od wejść"
        };

        /// <summary>
        /// The three time columns count in steps of 100 ms, so a value of 15 means 1.5 s. Each
        /// tooltip sits at the same index as its caption in COLUMN_STRINGS.
        /// </summary>
        public static string[] COLUMN_TOOLTIPS =
        {
            "Typ: I - wejście, O - wyjście",
            "Numer wejścia lub wyjścia",
            "Opis wejścia lub wyjścia",
            "Reakcja na wywołanie DWA 1",
            "Reakcja na wywołanie DWA 2",
            "Reakcja na wywołanie DWA 3",
            "Reakcja na wywołanie DWA 4",
            "Reakcja na wywołanie DWA 5",
            "Reakcja na wywołanie DWA 6",
            "Reakcja na wywołanie DWA 7",
            "Reakcja na wywołanie DWA 8",
            "Reakcja na wywołanie DWA 9",
            "Reakcja na wywołanie DWA 10",
            "Reakcja na wywołanie DWA 11",
            "Reakcja na wywołanie DWA 12",
            "Reakcja na wywołanie DWA 13",
            "Reakcja na wywołanie DWA 14",
            "Reakcja na wywołanie DWA 15",
            "Reakcja na wywołanie buzzera DWA",
            "Zdarzenie 1 (reakcja na wejście) aktywne",
            "Zdarzenie 2 (reakcja na wejście) aktywne",
            "Zdarzenie 3 (reakcja na wejście) aktywne",
            "Zdarzenie 4 (reakcja na wejście) aktywne",
            "Opóźnienie uruchomienia wyjścia [x100ms]",
            "Czas załączenia wyjścia [x100ms]",
            "Czas opóźnienia wyłączenia wyjścia [x100ms]",
            "Ponowne wyzwolenie licznika czasu od DWA",
            "Ponowne wyzwolenie licznika czasu od wejść"
        };
    }
}
