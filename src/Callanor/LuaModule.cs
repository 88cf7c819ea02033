using XLua;

namespace Callanor
{
    /// <summary>
    /// Holds the game's one Lua environment; made on first use.
    /// </summary>
    public class LuaModule
    {
        private static LuaModule instance;

        public static LuaModule Instance
        {
            get
            {
                if (instance == null)
                    instance = new LuaModule();
                return instance;
            }
        }

        public LuaEnv ENV { get; } = new LuaEnv();
    }
}
