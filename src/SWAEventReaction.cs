/*
 * Two labels for an output's SWA reaction: set output or clear output.
 */
namespace ModbusConfigurator
{
    public static class SWAEventReaction
    {
        public static string[] EventReaction = { "Ustawienie wyjścia", "Kasowanie wyjścia" };
    }
}
