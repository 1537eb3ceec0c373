/*
 * Lists the GameType names except TestData in sorted order, and turns such a name back into its
 * GameType value.
 */
using System;
using System.Collections.Generic;
using Shared;

public class CompatibilityHelper 
{
	// Return list of games for layout
	public static List<string> GetGamesList()
	{
		string[] eNamesStr = Enum.GetNames(typeof(GameType));
		List<string> games = new List<string>(eNamesStr);
		
		games.Remove("TestData");
		games.Sort();
		
		return games;
	}
	
	public static GameType GetGameTypeFromString(string GameName)
	{
		// Enum.Parse is case-sensitive here and throws on a name that isn't a member.
		return (GameType) Enum.Parse(typeof(GameType), GameName);
	}
}
