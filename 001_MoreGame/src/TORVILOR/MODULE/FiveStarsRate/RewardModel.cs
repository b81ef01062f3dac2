/*
 * Holds the prompt's JSON settings: whether it shows, and the close-button delay in seconds.
 */
namespace TORVILOR.MODULE.FiveStarsRate
{
    public class RewardModel
    {
        public bool ifButtShow;
        public int buttCloseCountdown;
    }
}
