// Stands in for the Infragistics.Win.UltraWinDataSource namespace: the callers only name it in a using.
namespace Infragistics.Win.UltraWinDataSource
{
	internal static class NamespaceMarker { }
}
