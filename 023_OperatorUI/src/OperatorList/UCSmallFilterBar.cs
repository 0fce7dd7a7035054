namespace OperatorUI.OperatorList
{
    /// <summary>
    /// Узкая полоса фильтра списка операторов: только числа операторов в каждом состоянии
    /// </summary>
    public class UCSmallFilterBar : UCBigFilterBar
    {
        protected override string Format { get { return "{0} / {1} / {2} / {3}"; } }
    }
}
