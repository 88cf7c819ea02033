using Xunit;

public class LuaLeakTests
{
    [Fact]
    public void GrowingTableIsCountedAndNamedByItsPath()
    {
        XLua.LuaEnv env = Callanor.LuaModule.Instance.ENV;
        env.DoString("leak_test = { grows = {}, still = { 1 } }");
        LuaMemoryLeakCheckerHelper.StartMemoryLeakCheck();
        env.DoString("for i = 1, 3 do leak_test.grows[i] = i end");
        LuaMemoryLeakCheckerHelper.MemoryLeakCheck();

        // Only grows gains entries, from 0 to 3, while still keeps its one entry, so the count is
        // 1.
        Assert.Equal(1, LuaMemoryLeakCheckerHelper.PotentialLeakCount);
        string report = LuaMemoryLeakCheckerHelper.MemoryLeakReport();
        Assert.Contains("_G.leak_test.grows : 3", report);
        Assert.DoesNotContain("still", report);
        LuaMemoryLeakCheckerHelper.StopMemoryLeakCheck();
    }

    [Fact]
    public void NoCheckRunningAnswersZeroAndNull()
    {
        LuaMemoryLeakCheckerHelper.StopMemoryLeakCheck();
        LuaMemoryLeakCheckerHelper.MemoryLeakCheck();

        Assert.Equal(0, LuaMemoryLeakCheckerHelper.PotentialLeakCount);
        Assert.Equal("null", LuaMemoryLeakCheckerHelper.MemoryLeakReport());
        Assert.Equal("null", LuaMemoryLeakCheckerHelper.MemoryTableString);
    }
}
