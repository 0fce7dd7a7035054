using System;

namespace OperatorUI.Annotations
{
	/// <summary>
	/// Describes dependency between method input and output
	/// </summary>
	/// <remarks>
	/// <para>Function Definition Table syntax:</para>
	/// <list type="">
	/// <item>FDT        ::= FDTRow [;FDTRow]*</item>
	/// <item>FDTRow     ::= Input =>Output | Output &lt;= Input</item>
	/// <item>Input      ::= ParameterName: Value [, Input]*</item>
	/// <item>Output     ::= [ParameterName: Value]* {halt|stop|void|nothing|Value}</item>
	/// <item>Value      ::= true | false | null | notnull | canbenull</item>
	/// </list>
	/// If method has single input parameter, it's name could be omitted.
	/// Using <c>halt</c>(or <c>void</c>/<c>nothing</c>, which is the same)
	/// for method output means that methods doesn't return normally (throws or terminates the process).<br />
	/// Value <c>canbenull</c> is only applicable for output parameters.<br />
	/// You can use multiple <c>[ContractAnnotation]</c> for each FDT row, or use single attribute
	/// with rows separated by semicolon.<br />
	/// </remarks>
	/// <example><code>
	/// [ContractAnnotation("=> halt")]
	/// public void TerminationMethod()
	/// 
	/// [ContractAnnotation("halt &lt;= condition: false")]
	/// public void Assert(bool condition, string text) // Regular Assertion method
	///
	/// [ContractAnnotation("s:null => true")]
	/// public bool IsNullOrEmpty(string s) // String.IsNullOrEmpty
	///
	/// // A method that returns null if the parameter is null,
	/// // and not null if the parameter is not null 
	/// [ContractAnnotation("null => null; notnull => notnull")]
	/// public object Transform(object data) 
	///
	/// [ContractAnnotation("s:null => true; =>false")]
	/// public bool TryParse(string s, out Person result)
	///
	/// [ContractAnnotation("s:null=>null")]
	/// public string NormalizeName(string s)
	/// </code></example>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
	public sealed class ContractAnnotationAttribute : Attribute
	{
		/// <summary>
		/// Initializes new instance of ContractAnnotationAttribute
		/// </summary>
		public ContractAnnotationAttribute([NotNull] string fdt) : this(fdt, false)
		{
		}
		/// <summary>
		/// Initializes new instance of ContractAnnotationAttribute
		/// </summary>
		/// <param name="fdt">Function definition table</param>
		/// <param name="forceFullStates">Defines if thrown exceptions or other post-conditions should be considered when calculating code path reachability</param>
		public ContractAnnotationAttribute([NotNull] string fdt, bool forceFullStates)
		{
			// The table is stored exactly as given, with no parsing or checking here. A malformed
			// row or a null value is kept and only matters to the tool that reads the attribute.
			// The attribute on the parameter does not check anything at runtime.
			FDT = fdt;
			// The one-argument constructor passes false, so this flag is set only through the
			// two-argument form. Both setters are private, so neither value can change after
			// construction.
			ForceFullStates = forceFullStates;
		}
		/// <summary>
		/// Gets function definition table
		/// </summary>
		public string FDT { get; private set; }
		/// <summary>
		/// Gets a value indicating whether <c>ForceFullStates</c> flag is set to forcebly analyzing all code paths when some target method are been called
		/// </summary>
		public bool ForceFullStates { get; private set; }
	}
}
