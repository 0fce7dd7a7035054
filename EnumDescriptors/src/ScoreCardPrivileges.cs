/*
 * Score card privilege codes as plain numbered values, not bit flags: 0 is a member and 7 is
 * unassigned.
 */
namespace EnumDescriptors
{
	public enum ScoreCardPrivileges : long
	{
		ModifyStructure = 0,
		EditTask = 1,
		ExecuteReports = 2,
		ExecuteTasks = 3,
		ManageCardTemplates = 4,
		ManageHiddenCardTemplates = 5,
		ManageJobs = 6,
		ManageParameters = 8,
		ManageReports = 9,
		SecurityAdministrator = 10
	}
}
