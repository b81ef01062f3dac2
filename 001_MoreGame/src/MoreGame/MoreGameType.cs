/*
 * Names for the two more-games buttons, one per member.
 */
namespace MoreGame
{
    public enum MoreGameType
    {
        moregame_butt_main_entry,
        moregame_butt_game_own
    }
}
