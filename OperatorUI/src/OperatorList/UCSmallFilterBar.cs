namespace OperatorUI.OperatorList
{
    /// <summary>
    /// The operators list's narrow filter bar: only the numbers of operators in each state
    /// </summary>
    public class UCSmallFilterBar : UCBigFilterBar
    {
        protected override string Format { get { return "{0} / {1} / {2} / {3}"; } }
    }
}
