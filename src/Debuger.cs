/*
 * Static shortcuts that hand a message, and an optional object it concerns, straight on to Unity's
 * Debug.Log, LogWarning or LogError, adding nothing of their own.
 */
using UnityEngine;

namespace DebugTool
{
    /// <summary>
    /// 日志工具, passed on to UnityEngine.Debug.
    /// </summary>
    public class Debuger
    {
        public static void Log(object message, Object context = null)
        {
            Debug.Log(message, context);
        }

        public static void LogWarning(object message, Object context = null)
        {
            Debug.LogWarning(message, context);
        }

        public static void LogError(object message, Object context = null)
        {
            Debug.LogError(message, context);
        }
    }
}
