// Stand-in for xLua's LuaMemoryLeakChecker, doing the work on the KeraLua state: it sizes every
// table reachable from the Lua registry and finds those that keep growing.
using System;
using System.Collections.Generic;
using System.Text;
using KeraLua;

namespace XLua
{
    public static class LuaMemoryLeakChecker
    {
        public class Data
        {
            // Each table by identity, with a path by which it is reached and its entry count.
            internal readonly Dictionary<IntPtr, (string Path, int Size)> Tables = new Dictionary<IntPtr, (string Path, int Size)>();

            public int PotentialLeakCount
            {
                get { return Tables.Count; }
            }

            public override string ToString()
            {
                StringBuilder text = new StringBuilder();
                foreach ((string path, int size) in Tables.Values)
                    text.AppendLine(path + " : " + size);
                return text.ToString();
            }
        }

        public static Data StartMemoryLeakCheck(LuaEnv env)
        {
            return Snapshot(env.L, int.MaxValue);
        }

        // The tables of last that grew since it.
        public static Data MemoryLeakCheck(LuaEnv env, Data last)
        {
            Data now = Snapshot(env.L, int.MaxValue);
            Data grown = new Data();
            foreach (KeyValuePair<IntPtr, (string Path, int Size)> table in now.Tables)
                if (last.Tables.TryGetValue(table.Key, out var before) && table.Value.Size > before.Size)
                    grown.Tables.Add(table.Key, table.Value);
            return grown;
        }

        // Names each potential leak reached within maxLevel steps by its path, with its size now.
        public static string MemoryLeakReport(LuaEnv env, Data data, int maxLevel)
        {
            Data now = Snapshot(env.L, maxLevel);
            StringBuilder report = new StringBuilder();
            report.AppendLine("potential leaks: " + data.PotentialLeakCount);
            foreach (KeyValuePair<IntPtr, (string Path, int Size)> table in now.Tables)
                if (data.Tables.ContainsKey(table.Key))
                    report.AppendLine(table.Value.Path + " : " + table.Value.Size);
            return report.ToString();
        }

        // After a full collection, walks breadth first from the globals and the registry, through
        // keys, values and metatables, so that each table gets a shortest path.
        private static Data Snapshot(Lua L, int maxLevel)
        {
            L.GarbageCollector(LuaGC.Collect, 0);
            Data data = new Data();
            List<IntPtr> order = new List<IntPtr>();
            List<int> levels = new List<int>();
            L.NewTable();
            int queue = L.GetTop();

            void Enqueue(string path, int level)
            {
                IntPtr table = L.ToPointer(-1);
                if (data.Tables.ContainsKey(table))
                {
                    L.Pop(1);
                    return;
                }
                data.Tables.Add(table, (path, 0));
                order.Add(table);
                levels.Add(level);
                L.RawSetInteger(queue, order.Count);
            }

            L.PushGlobalTable();
            Enqueue("_G", 0);
            L.PushCopy((int)LuaRegistry.Index);
            Enqueue("_R", 0);
            for (int i = 0; i < order.Count; i++)
            {
                L.RawGetInteger(queue, i + 1);
                int table = L.GetTop();
                string path = data.Tables[order[i]].Path;
                bool deeper = levels[i] < maxLevel;
                int size = 0;
                L.PushNil();
                while (L.Next(table))
                {
                    size++;
                    if (deeper && L.Type(-1) == LuaType.Table)
                    {
                        L.PushCopy(-1);
                        Enqueue(path + KeyName(L, -3), levels[i] + 1);
                    }
                    if (deeper && L.Type(-2) == LuaType.Table)
                    {
                        L.PushCopy(-2);
                        Enqueue(path + "[table]", levels[i] + 1);
                    }
                    L.Pop(1);
                }
                if (deeper && L.GetMetaTable(table))
                    Enqueue(path + "[metatable]", levels[i] + 1);
                data.Tables[order[i]] = (path, size);
                L.Pop(1);
            }
            L.Pop(1);
            return data;
        }

        // Reads the key without converting it, which would upset the traversal.
        private static string KeyName(Lua L, int index)
        {
            switch (L.Type(index))
            {
                case LuaType.String:
                    return "." + L.ToString(index, false);
                case LuaType.Number:
                    return "[" + (L.IsInteger(index) ? L.ToInteger(index).ToString() : L.ToNumber(index).ToString()) + "]";
                default:
                    return "[" + L.Type(index).ToString().ToLowerInvariant() + "]";
            }
        }
    }
}
