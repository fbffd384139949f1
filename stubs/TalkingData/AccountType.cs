// Stand-in for TalkingData's AccountType (the kind of analytics account).
public enum AccountType
{
	ANONYMOUS = 0,
}
