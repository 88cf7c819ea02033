using UnityEngine;

namespace Callanor
{
    /// <summary>
    /// The game's log, written through the engine's Debug log.
    /// </summary>
    public static class Logger
    {
        public static void Info(string message)
        {
            Debug.Log(message);
        }

        public static void Warning(string message)
        {
            Debug.LogWarning(message);
        }
    }
}
