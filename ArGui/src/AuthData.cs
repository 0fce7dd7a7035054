namespace ArGui.AuthData
{
    /// <summary>
    /// A signed-in account as the console names it (OperatorUI's NetUIForm takes the names; the user itself is Dalc.AR.User).
    /// </summary>
    public class User
    {
    }

    /// <summary>
    /// A signed-in account with its rights.
    /// </summary>
    public class UserEx : User
    {
    }
}
