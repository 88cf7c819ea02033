using System.Reflection;
using UnityEngine;
using Xunit;

public class LifecycleTests : ConsoleTest
{
    [Fact]
    public void FirstHelperIsKeptAndDuplicateDestroysItsGameObject()
    {
        LightGameSDKHelper first = LightGameSDKHelper.Instance;
        LightGameSDKHelper duplicate = new GameObject().AddComponent<LightGameSDKHelper>();

        Assert.Contains("LightGame SDK helper loaded", Output);
        Assert.Same(first, LightGameSDKHelper.instance);
        Assert.True(duplicate.gameObject == null);

        // Clearing the field alone is not expected to make a new helper: Instance is expected to
        // find the live first one again.
        LightGameSDKHelper.instance = null;
        Assert.Same(first, LightGameSDKHelper.Instance);

        // Once the first helper's GameObject is destroyed, Instance is expected to make a
        // different helper.
        Object.Destroy(first.gameObject);
        LightGameSDKHelper made = LightGameSDKHelper.Instance;
        Assert.True(made != null && made != first);
    }

    [Fact]
    public void AfterExitAppInstanceWarnsAndIsNull()
    {
        LightGameSDKHelper helper = LightGameSDKHelper.Instance;
        try
        {
            LightGameSDKHelper.ExitApp();

            // After quit, Instance is expected to warn and give null rather than make a new
            // helper.
            Assert.Null(LightGameSDKHelper.Instance);
            Assert.Contains("is already destroyed on application quit.", Output);
        }
        finally
        {
            // The rest of the run goes on as if the game had not quit.
            typeof(LightGameSDKHelper).GetField("alive", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            LightGameSDKHelper.instance = helper;
        }
    }

    [Fact]
    public void OpenURLHandsTheUrlToTheEngine()
    {
        LightGameSDKHelper.OpenURL("https://example.com/page");

        Assert.Contains("OpenURL: https://example.com/page", Output);
    }
}
