// Stands in for Infragistics types of the win stand-in's namespaces that the grid needs before win brings
// them; each goes away when win has its own.
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth, IncludeLiteralsWithPadding }
}
