/*
 * Each test starts the host app with full data unlocked for F1 2017, feeds hand-made packets
 * through Read and checks the UpdateData d that the fetcher fills. Read keeps the same fetcher and
 * d across calls, so the order of the packets within a test is the scenario being checked.
 */
using Shared;
using Xunit;
using static NetTest;
using static TestData;

/// <summary>The session calculations in full-data mode, fed F1 2017 packets made from the struct on a
/// 100 m track.</summary>
public class CalculationTests
{
	CM_F12017_DataFetcher fetcher = new CM_F12017_DataFetcher();
	UpdateData d;

	/// <summary>
	/// Builds a zeroed packet in a race session on a 100 m track, sets the given lap state and
	/// feeds its bytes to fetcher, which updates d in place.
	/// </summary>
	void Read(float lap, float sector, float metres, float time, float fuel = 30, float last = 0, float s1 = 0, float s2 = 0, float inPits = 0)
	{
		var p = NetTest.Blank<PacketReaders.CM_F12017_Packet>();
		p.m_time = 10;
		p.m_sessionType = 3;
		p.m_track_size = 100;
		p.m_totalDistance = 1;
		p.m_lap = lap;
		p.m_sector = sector;
		p.m_lapDistance = metres;
		p.m_lapTime = time;
		p.m_fuel_in_tank = fuel;
		p.m_last_lap_time = last;
		p.m_sector1_time = s1;
		p.m_sector2_time = s2;
		p.m_in_pits = inPits;
		fetcher.ReadData(Bytes(p), ref d);
	}

	/// <summary>
	/// Owns the cmasters_unlock purchase and selects F1 2017, the mode these tests check.
	/// </summary>
	static Host.App FullData()
	{
		var app = Start();
		Own("cmasters_unlock");
		Main.SetRunningGame(GameType.F1_2017);
		return app;
	}

	[Fact]
	public void FuelPerLapNeedsTwoCountedLaps()
	{
		var app = FullData();
		// The game's fuel is divided by 0.75: 37.5, 35.25 and 33 are 50, 47 and 44 litres.
		Read(1, 0, 0, 0.5f, fuel: 37.5f);
		Read(2, 0, 0, 0.5f, fuel: 35.25f, last: 92);
		Assert.Equal(3f, d.LitresLastLap, 3);
		Assert.Equal(-1f, d.LitresPerLap);
		Read(3, 0, 0, 0.5f, fuel: 33f, last: 92);
		Assert.Equal(3f, d.LitresPerLap, 3);
		// The 6 litres are 50 - 44, used over the two counted laps.
		Assert.Equal(184.5f / 6f, d.TimePerLitre, 3);
		app.Quit();
	}

	[Fact]
	public void AFetcherAfterADisconnectRecordsSectorsFromItsFirstPacket()
	{
		var app = FullData();
		Read(1, 0, 1, 1);
		fetcher.Dismiss(ref d);
		fetcher = new CM_F12017_DataFetcher();
		Read(1, 0, 1, 1);
		Read(1, 1, 40, 30, s1: 30);
		Read(1, 2, 70, 61, s1: 30, s2: 31);
		// This is Read's default fuel of 30 divided by 0.75.
		Assert.Equal(40f, d.Fuel);
		Assert.Equal(0f, d.SplitTimeOptimal);
		app.Quit();
	}

	[Fact]
	public void LeavingThePitsStartsAnOutLapThatEndsWithTheLap()
	{
		var app = FullData();
		Read(1, 1, 50, 30, inPits: 1);
		Assert.False(d.OutLap);
		Read(1, 1, 60, 35);
		Assert.True(d.OutLap);
		Read(2, 0, 1, 1, last: 92);
		Assert.False(d.OutLap);
		app.Quit();
	}

	[Fact]
	public void DeltaComparesWithTheBestLapAtTheSameMetre()
	{
		var app = FullData();
		for (int m = 10; m <= 90; m += 10)
			Read(1, m / 34, m, m / 2f);
		Read(2, 0, -1, 0.1f, last: 50); // a 50 s lap, the best so far; the car is still short of the line
		Read(2, 0, 0, 0.25f, last: 50);
		Read(2, 1, 50, 26, last: 50);   // 1 s slower than the best lap at 50 m
		Assert.Equal(1f, d.Delta, 3);
		app.Quit();
	}

	[Fact]
	public void SplitsCompareSectorsWithThePersonalBestAndOptimalLap()
	{
		var app = FullData();
		Read(1, 0, 1, 1);
		Read(1, 1, 40, 30, s1: 30);
		Read(1, 2, 70, 61, s1: 30, s2: 31);
		Read(2, 0, 1, 1, last: 92, s1: 30, s2: 31);
		Read(2, 1, 40, 29, last: 92, s1: 29);
		// Sector 1 took 29 s here against 30 s on the first lap.
		Assert.Equal(-1f, d.SplitTimePB, 3);
		Assert.Equal(-1f, d.SplitTimeOptimal, 3);
		app.Quit();
	}
}
