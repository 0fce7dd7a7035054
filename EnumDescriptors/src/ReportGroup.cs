/*
 * Report group identifiers numbered consecutively from zero, starting with Dashboards.
 */
using EnumDescriptors;

namespace EnumDescriptors
{
	public enum ReportGroup
	{
		Dashboards = 0,
		Calls = 1,
		Rights = 2,
		QM = 3,
		ScoreCards = 4,
		Users = 5
	}
}
