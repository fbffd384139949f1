// Stand-in for TalkingData's TDGAAccount (the analytics account): logs what it is told and keeps the last values.
using UnityEngine;

public class TDGAAccount
{
	/// <summary>The account the last SetAccount made.</summary>
	public static TDGAAccount Current;

	public string AccountId;

	public AccountType Type;

	public int Level;

	TDGAAccount (string accountId)
	{
		AccountId = accountId;
	}

	public static TDGAAccount SetAccount (string accountId)
	{
		Current = new TDGAAccount(accountId);
		Debug.Log("[analytics] account: " + accountId);
		return Current;
	}

	public void SetAccountType (AccountType type)
	{
		Type = type;
		Debug.Log("[analytics] account type: " + type);
	}

	public void SetLevel (int level)
	{
		Level = level;
		Debug.Log("[analytics] account level: " + level);
	}
}
