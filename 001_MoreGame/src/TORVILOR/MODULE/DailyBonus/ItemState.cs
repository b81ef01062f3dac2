namespace TORVILOR.MODULE.DailyBonus
{
    /// <summary>
    /// The comments give each state: claimed, claimable, and not yet claimable.
    /// </summary>
    public enum ItemState
    {
        Got,//领取
        PreGot,//可领取
        Normal//未到可领取状态
    }
}
