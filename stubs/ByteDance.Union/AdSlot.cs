// Stand-in for the ad SDK's AdSlot: the code id of an ad placement and the reward it gives.
namespace ByteDance.Union
{
    public class AdSlot
    {
        public string CodeId { get; private set; }
        public string RewardName { get; private set; }
        public int RewardAmount { get; private set; }

        public class Builder
        {
            private readonly AdSlot slot = new AdSlot();

            public Builder SetCodeId(string codeId)
            {
                slot.CodeId = codeId;
                return this;
            }

            public Builder SetRewardName(string rewardName)
            {
                slot.RewardName = rewardName;
                return this;
            }

            public Builder SetRewardAmount(int rewardAmount)
            {
                slot.RewardAmount = rewardAmount;
                return this;
            }

            public AdSlot Build()
            {
                return slot;
            }
        }
    }
}
