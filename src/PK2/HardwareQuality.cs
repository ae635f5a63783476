/*
 * Grades hardware in three tiers valued 1 to 3, so the default value 0 matches no member.
 */
namespace PK2
{
    public enum HardwareQuality
    {
        Low = 1,
        Middle = 2,
        High = 3
    }


}
