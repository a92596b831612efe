/// <summary>
/// iOS picker modes numbered from 1, so the default value 0 is no member.
/// </summary>
public enum IOSDateTimePickerMode {
	Time = 1,
	Date = 2,
	DateAndTime = 3,
	CountdownTimer = 4
}
