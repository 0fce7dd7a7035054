/*
 * Holds enumerations for edit state, source kind, user context-menu actions and user filtering;
 * only SourceType pins explicit numeric values, 0 to 2, to its members.
 */
namespace ArGui
{
    public enum EditStates
        {
            Edited,
            Deleted,
            New
        }

    public enum SourceType
    {
        Channels = 0,
        Operators = 1,
        Groups = 2
    }

    public enum UserContextMenuAction
    {
        Edit,
        Blocked,
        Unblocked,
        Remove,
        ShowUserRights,
        ShowUserRightChanged
    }

    public enum UserFilterState
    {
        All,
        Active,
        Unactive,
        Locked,
        Unlocked
    }
}
