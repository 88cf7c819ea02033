/*
 * Keeps one leak-check snapshot of the Lua environment from LuaModule.Instance.
 * StartMemoryLeakCheck takes the snapshot, MemoryLeakCheck replaces it with an updated one, the
 * count, report and string members read it, and StopMemoryLeakCheck drops it.
 */
using UnityEngine;

using XLua;

// 放在单独的文件中以方便引用
public static class LuaMemoryLeakCheckerHelper
{
    private static LuaMemoryLeakChecker.Data data = null;
    public static void StartMemoryLeakCheck() {
        data = LuaMemoryLeakChecker.StartMemoryLeakCheck(Callanor.LuaModule.Instance.ENV);
    }

    public static void MemoryLeakCheck() {
        // Does nothing until a check has been started.
        if (data != null) {
            data = LuaMemoryLeakChecker.MemoryLeakCheck(Callanor.LuaModule.Instance.ENV, data);
        }
    }
    public static int PotentialLeakCount {
        get {
            if (data != null)
                return data.PotentialLeakCount;
            // Returns 0 when no check is running.
            return default;
        }
    }

    public static string MemoryLeakReport() {
        if (data != null) {
            return LuaMemoryLeakChecker.MemoryLeakReport(Callanor.LuaModule.Instance.ENV, data, 10);
        } else {
            return "null";
        }
    }

    public static string MemoryTableString {
        get {
            if (data != null)
                return data.ToString();
            return "null";
        }
    }

    public static void StopMemoryLeakCheck() {
        data = null;
    }
} 
