using System.Collections.Generic;
using System.Linq;
using ByteDance.Union;
using UnityEngine;
using Xunit;

public class RewardAdTests : ConsoleTest
{
    private readonly List<string> events = new List<string>();
    private readonly LightGameSDKHelper helper;

    public RewardAdTests()
    {
        helper = new GameObject().AddComponent<LightGameSDKHelper>();
        helper.OnAdLoadStatus = (code, message) => events.Add("load " + code + " " + message);
        helper.OnAdVideoStatus = status => events.Add(status);
        helper.OnAdVideoVerify = (verify, amount, name) => events.Add("reward " + verify + " " + amount + " " + name);
    }

    [Fact]
    public void TemplateAdLoadsPlaysRewardsAndCloses()
    {
        helper.LoadRewardAd(helper.GetRewadAd().SetCodeId("template").SetRewardName("coin").SetRewardAmount(10).Build());

        Assert.True(helper.ShowRewardAd());
        Assert.Equal(new[] { "load 0 success", "OnRewardVideoCached", "OnAdShow", "OnVideoComplete", "reward True 10 coin", "OnAdClose" }, events);

        // 配置已加载：第二次不再等待回调
        AdSlot.Builder next = helper.GetRewadAd();
        Assert.NotNull(next);
        helper.LoadRewardAd(next.SetCodeId("template").Build());
        Assert.Contains("xxxx LoadRewardAd 4444", Output);
    }

    [Fact]
    public void TwoExpressAdsInARowBothPlay()
    {
        for (int i = 1; i <= 2; i++)
        {
            helper.LoadExpressRewardAd(helper.GetRewadAd().SetCodeId("express").SetRewardName("gem").SetRewardAmount(i).Build());
            Assert.True(helper.ShowExpressRewardAd());
        }

        // The rewards are expected in order with amounts 1 and 2, one per slot, and two closes.
        // This shows that a shown express ad does not block the next load.
        Assert.Equal(new[] { "reward True 1 gem", "reward True 2 gem" }, events.Where(e => e.StartsWith("reward")));
        Assert.Equal(2, events.Count(e => e == "OnAdClose"));
    }

    [Fact]
    public void ShowBeforeLoadReturnsFalse()
    {
        // No load came first, so the show answers false and no callback fires.
        Assert.False(helper.ShowRewardAd());
        Assert.Empty(events);
    }

    [Fact]
    public void EmptyCodeIdFailsWithMinusOne()
    {
        AdSlot slot = new AdSlot.Builder().SetCodeId("").Build();
        helper.LoadRewardAd(slot);
        // 加载失败后不再占住广告，下一个请求照常发出
        Assert.False(helper.hasRewadAd());
        helper.LoadExpressRewardAd(slot);

        Assert.Equal(new[] { "load -1 empty code id", "load -1 empty code id" }, events);
    }

    [Fact]
    public void HeldAdBlocksNewRequestsUntilReleased()
    {
        helper.LoadExpressRewardAd(helper.GetRewadAd().SetCodeId("express").Build());

        Assert.True(helper.hasRewadAd());
        // While an ad is held, GetRewadAd gives null instead of a builder, so no second slot can
        // be built until ReleaseRewadAd.
        Assert.Null(helper.GetRewadAd());

        helper.ReleaseRewadAd();
        Assert.False(helper.hasRewadAd());
        Assert.NotNull(helper.GetRewadAd());
    }
}
