/*
 * Lists the trigger options for an input event and their display labels. Each enum value pairs a
 * set reaction with a clear reaction.
 */
namespace ModbusConfigurator
{
    public static class InputEventTriggerType
    {
        /// <summary>
        /// The 16 values are four set options times four clear options, grouped by set option, so a
        /// value is setIndex * 4 + clearIndex. For example, SET_ON_FALLING_EDGE__CLR_ON_RISING_EDGE
        /// is 2 * 4 + 1 = 9.
        /// </summary>
        public enum ETriggerType
        {
            NO_REACTION__NO_REACTION,
            NO_REACTION__CLR_ON_RISING_EDGE,
            NO_REACTION__CLR_ON_FALLING_EDGE,
            NO_REACTION__CLR_ON_BOTH_EDGES,

            SET_ON_RISING_EDGE__NO_REACTION,
            SET_ON_RISING_EDGE__CLR_ON_RISING_EDGE,
            SET_ON_RISING_EDGE__CLR_ON_FALLING_EDGE,
            SET_ON_RISING_EDGE__CLR_ON_BOTH_EDGES,

            SET_ON_FALLING_EDGE__NO_REACTION,
            SET_ON_FALLING_EDGE__CLR_ON_RISING_EDGE,
            SET_ON_FALLING_EDGE__CLR_ON_FALLING_EDGE,
            SET_ON_FALLING_EDGE__CLR_ON_BOTH_EDGES,

            SET_ON_BOTH_EDGES__NO_REACTION,
            SET_ON_BOTH_EDGES__CLR_ON_RISING_EDGE,
            SET_ON_BOTH_EDGES__CLR_ON_FALLING_EDGE,
            SET_ON_BOTH_EDGES__CLR_ON_BOTH_EDGES
        }


        /// <summary>
        /// Each label array has three entries, none, rising and falling, so both-edges options have
        /// no label here.
        /// </summary>
        public static string[] EnableTriggerTypes = { "Brak ustawiania", "Na zbocze narastające", "Na zbocze opadające"};
        public static string[] DisableTriggerTypes = { "Brak kasowania", "Na zbocze narastające", "Na zbocze opadające"};

        /// <summary>
        /// Same three positions, worded for alarm switch-on and switch-off instead of edges.
        /// </summary>
        public static string[] EnableTriggerTypesDWA = { "Brak ustawiania", "Na załączenie alarmu", "Na wyłączenie alarmu"};
        public static string[] DisableTriggerTypesDWA = { "Brak kasowania", "Na załączenie alarmu", "Na wyłączenie alarmu"};
    }
}
