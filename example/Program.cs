// Does the engine's part: adds the helper to a GameObject, then runs each job once with made-up
// keys and code ids.
using System;
using ByteDance.Union;
using UnityEngine;

LightGameSDKHelper helper = new GameObject().AddComponent<LightGameSDKHelper>();
helper.OnAdLoadStatus = (code, message) => Console.WriteLine("> load status: " + code + " " + message);
helper.OnAdVideoStatus = status => Console.WriteLine("> video status: " + status);
helper.OnAdVideoVerify = (verify, amount, name) => Console.WriteLine("> reward: " + verify + " " + amount + " " + name);

LightGameSDKHelper.StartTrackWithAppID("demo-app-key", "Demo", "demo-channel");
LightGameSDKHelper.SetUserUniqueID("user-1001");
LightGameSDKHelper.TrackEventV3("level_up", "{\"level\":3}");
LightGameSDKHelper.TrackEventV3("level_up", "not json");
LightGameSDKHelper.InitTrackIO("demo-trackio-key", "demo-channel");
LightGameSDKHelper.TrackIOLogin("account-1001");
LightGameSDKHelper.TrackIOEvent("event_1");

// The reward tests expect GetRewadAd to give null while a loaded ad is held, so each load here is
// shown before the next builder is asked for.
helper.LoadRewardAd(helper.GetRewadAd().SetCodeId("demo-template").SetRewardName("coin").SetRewardAmount(10).Build());
helper.ShowRewardAd();
// Two express ads run in a row, rewarding 1 and then 2 gems.
for (int i = 1; i <= 2; i++)
{
    AdSlot slot = helper.GetRewadAd().SetCodeId("demo-express-" + i).SetRewardName("gem").SetRewardAmount(i).Build();
    helper.LoadExpressRewardAd(slot);
    helper.ShowExpressRewardAd();
}

// The baseline is taken once bag and holder exist, so only tables that grow after it count. The
// loop then takes holder.inner from 0 to 5 entries, and the report names it by its path,
// _G.holder.inner.
XLua.LuaEnv env = Callanor.LuaModule.Instance.ENV;
env.DoString("bag = { 1, 2 } holder = { inner = {} }");
LuaMemoryLeakCheckerHelper.StartMemoryLeakCheck();
env.DoString("for i = 1, 5 do holder.inner[i] = i end");
LuaMemoryLeakCheckerHelper.MemoryLeakCheck();
Console.WriteLine("> potential leaks: " + LuaMemoryLeakCheckerHelper.PotentialLeakCount);
Console.Write("> report:\n" + LuaMemoryLeakCheckerHelper.MemoryLeakReport());
Console.Write("> tables:\n" + LuaMemoryLeakCheckerHelper.MemoryTableString);
LuaMemoryLeakCheckerHelper.StopMemoryLeakCheck();

LightGameSDKHelper.OpenURL("https://example.com/");
// The lifecycle test expects Instance to be null after ExitApp, with a warning that the helper is
// already destroyed on application quit.
LightGameSDKHelper.ExitApp();
Console.WriteLine("> Instance after ExitApp: " + (LightGameSDKHelper.Instance == null ? "null" : "not null"));
