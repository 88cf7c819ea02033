// Stand-in for the ad SDK's rewarded video: no ad network here. A load succeeds for any slot with
// a code id, and a shown video plays to a viewer who watches it to the end.
namespace ByteDance.Union
{
    public static class SDK
    {
        public static AdNative CreateAdNative()
        {
            return new AdNative();
        }
    }

    public class AdNative
    {
        // As the Android SDK does: the answer is a new RewardVideoAd for the slot.
        public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener)
        {
            new RewardVideoAd(adSlot.CodeId).LoadRewardVideoAd(adSlot, listener);
        }
    }

    public class RewardVideoAd
    {
        private AdSlot slot;
        private bool shown;
        private IRewardAdInteractionListener interactionListener;

        public RewardVideoAd(string codeId)
        {
        }

        public bool IsDownloaded { get; set; }

        public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener)
        {
            if (string.IsNullOrEmpty(adSlot.CodeId))
            {
                listener.OnError(0, "empty code id");
                return;
            }
            slot = adSlot;
            listener.OnRewardVideoAdLoad(this);
            listener.OnRewardVideoCached();
        }

        public bool isReady()
        {
            return slot != null && !shown;
        }

        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener)
        {
            interactionListener = listener;
        }

        public void SetDownloadListener(IAppDownloadListener listener)
        {
        }

        public void ShowRewardVideoAd()
        {
            shown = true;
            interactionListener.OnAdShow();
            interactionListener.OnVideoComplete();
            interactionListener.OnRewardVerify(true, slot.RewardAmount, slot.RewardName);
            interactionListener.OnAdClose();
        }
    }

    // The iOS answer of an express load; the Android stand-in never hands one out.
    public class ExpressRewardVideoAd
    {
        private IRewardAdInteractionListener interactionListener;

        public bool IsDownloaded { get; set; }

        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener)
        {
            interactionListener = listener;
        }

        // Plays to the end; no slot is held here, so no reward is told.
        public void ShowRewardVideoAd()
        {
            interactionListener.OnAdShow();
            interactionListener.OnVideoComplete();
            interactionListener.OnAdClose();
        }

        public void SetDownloadListener(IAppDownloadListener listener)
        {
        }
    }
}
