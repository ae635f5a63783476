/// <summary>
/// Three robot emoji kinds numbered 0 to 2, with Common as the default value.
/// </summary>
public enum RobotSendEmojiType
{
	Common = 0,
	Aggressive = 1,
	Conversable = 2
}
