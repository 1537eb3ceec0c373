namespace Shared
{
	/// <summary>
	/// The running game. The server sends it as a byte (Client.ReadMessage), so the order of the
	/// names is their wire value; the UI shows and parses the names.
	/// </summary>
	public enum GameType
	{
		None,
		Unknown,
		AssettoCorsa,
		AssettoCorsa_UDP,
		PCARS,
		PCARS_UDP,
		rF1,
		rF2,
		GSCE,
		Automobilista,
		GTR2,
		GTLegends,
		Race,
		RRRE,
		iRacing,
		LFS,
		BeamNG,
		DirtSeries,
		F1_2012_14,
		F1_2015_16,
		F1_2017,
		TestData,
		RBR,
		Grid2
	}
}
