/*
 * Sources a daily-bonus claim can come from: day or box, each with a More variant.
 */
namespace TORVILOR.MODULE.DailyBonus
{
    public enum ClaimFrom
    {
        Day,
        DayMore,
        Box,
        BoxMore
    }
}
