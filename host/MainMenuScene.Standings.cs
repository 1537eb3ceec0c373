// The MainMenu scene's standings panel: the list of drivers the desktop server sent, one cell a driver.
using UnityEngine;

namespace Host
{
	public static partial class MainMenuScene
	{
		/// <summary>"Standings" with its controller and scroller, and the cell prefab with the row's
		/// background and texts.</summary>
		static void BuildStandings(Transform root)
		{
			StandingsController standings = Build.Object("Standings", root).AddComponent<StandingsController>();
			standings.cellViewPrefab = Build.Prefab(null, () => Build.Add<StandingsCellView>("StandingsCell").gameObject).GetComponent<StandingsCellView>();
			Build.Fill(standings);
		}
	}
}
