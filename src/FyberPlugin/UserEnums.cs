/*
 * User profile enums, each numbered from zero in declared order, so their default values are wifi,
 * other, asian, male, single and straight.
 */
namespace FyberPlugin
{
	public enum UserConnection
	{
		wifi = 0,
		three_g = 1
	}

	/// <summary>
	/// Here other is 0 and none is 1, so an unset value reads as other rather than none.
	/// </summary>
	public enum UserEducation
	{
		other = 0,
		none = 1,
		high_school = 2,
		in_college = 3,
		some_college = 4,
		associates = 5,
		bachelors = 6,
		masters = 7,
		doctorate = 8
	}

	public enum UserEthnicity
	{
		asian = 0,
		black = 1,
		hispanic = 2,
		indian = 3,
		middle_eastern = 4,
		native_american = 5,
		pacific_islander = 6,
		white = 7,
		other = 8
	}

	public enum UserGender
	{
		male = 0,
		female = 1,
		other = 2
	}

	public enum UserMaritalStatus
	{
		single = 0,
		relationship = 1,
		married = 2,
		divorced = 3,
		engaged = 4
	}

	public enum UserSexualOrientation
	{
		straight = 0,
		bisexual = 1,
		gay = 2,
		unknown = 3
	}
}
