namespace OperatorUI
{
    /// <summary>
    /// An element of the calls filter whose state is described by a text on the filter's result tab
    /// (an empty text - the element takes no part in the filter)
    /// </summary>
    public interface IReadableProperty
    {
        string TextDescription { get; }
    }

    /// <summary>
    /// A filter element of several conditions: the tab's counter gets the number of selected conditions
    /// </summary>
    public interface IComponentControl
    {
        int SelectedCount { get; set; }
    }
}
