namespace OperatorUI
{
    /// <summary>
    /// Элемент фильтра вызовов, чье состояние описывается текстом на вкладке результата фильтра
    /// (пустой текст - элемент в фильтре не участвует)
    /// </summary>
    public interface IReadableProperty
    {
        string TextDescription { get; }
    }

    /// <summary>
    /// Элемент фильтра из нескольких условий: в счетчик вкладки идет число выбранных условий
    /// </summary>
    public interface IComponentControl
    {
        int SelectedCount { get; set; }
    }
}
