/// <summary>
/// Three day variants, DAY1 to DAY3, valued 0 to 2.
/// </summary>
public enum TodayType
{
	DAY1,
	DAY2,
	DAY3
}
