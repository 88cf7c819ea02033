// Stand-in for xLua's LuaEnv, which no registry serves: the Lua work is handed to KeraLua (Lua 5.4).
using System;
using KeraLua;

namespace XLua
{
    public class LuaEnv
    {
        internal readonly Lua L = new Lua();

        // Runs a chunk; a Lua error throws with Lua's message.
        public void DoString(string chunk)
        {
            if (L.DoString(chunk))
            {
                string message = L.ToString(-1, false);
                L.Pop(1);
                throw new Exception(message);
            }
        }
    }
}
