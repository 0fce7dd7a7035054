using System.Windows.Forms;

namespace OperatorUI
{
    /// <summary>
    /// Names of the user-defined call fields (constants UserDef1..UserDefN): how many there are, as the calls
    /// table and the filter (UserField1..5) lay them out
    /// </summary>
    public class UCUserDefNames : UserControl
    {
        public const int UserDefFieldsCount = 5;
    }
}
