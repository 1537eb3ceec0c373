/*
 * Holds app-wide state in static fields: the game currently running, the chosen units for speed,
 * temperature, pressure and fuel, and an error-logging switch. Load and Save persist the five
 * settings with ES2 to a Settings file under Application.persistentDataPath. Load leaves any
 * setting whose tag is missing at its current value.
 */
using UnityEngine;

public static class Global
{
    /// <summary>
    /// Changed through Main.SetRunningGame, which also recomputes full data mode.
    /// </summary>
    static public Shared.GameType RunningGame = Shared.GameType.None;
    static private string SettingsFile = Application.persistentDataPath + "/Settings";

    public enum SpeedUnitE
    {
        KPH,
        MPH,
        MPS
    }
    public enum TempUnitE
    {
        Celsius,
        Fahrenheit,
        Kelvin
    }
    public enum PressureUnitE
    {
        kPa,
        bar,
        psi
    }
    public enum FuelUnitE
    {
        Liter,
        Gallon_US,
        kg
    }

    static public SpeedUnitE SpeedUnits = SpeedUnitE.KPH;
    static public TempUnitE TempUnits = TempUnitE.Celsius;
    static public PressureUnitE PressureUnits = PressureUnitE.kPa;
    static public FuelUnitE FuelUnits = FuelUnitE.Liter;
    /// <summary>
    /// Read by Main.HandleLog; while false, errors are not stored.
    /// </summary>
    static public bool ErrorLogging = false;

    //-------------------------------------------------------------//
    static public void Load()
    {
        // With no settings file, every field keeps its current value.
        if (ES2.Exists(SettingsFile))
        {
            ES2Reader reader = ES2Reader.Create(SettingsFile);
            //-----------------
            if (reader.TagExists("SpeedUnits"))
            {
                SpeedUnits = reader.Read<SpeedUnitE>("SpeedUnits");
            }
            //-----------------
            if (reader.TagExists("TempUnits"))
            {
                TempUnits = reader.Read<TempUnitE>("TempUnits");
            }
            //-----------------
            if (reader.TagExists("PressureUnits"))
            {
                PressureUnits = reader.Read<PressureUnitE>("PressureUnits");
            }
            //-----------------
            if (reader.TagExists("FuelUnits"))
            {
                FuelUnits = reader.Read<FuelUnitE>("FuelUnits");
            }
            //-----------------
            if (reader.TagExists("ErrorLogging"))
            {
                ErrorLogging = reader.Read<bool>("ErrorLogging");
            }
            //-----------------
            reader.Dispose();
        }
    }

    static public void Save()
    {
        // The tags written here must match the ones Load checks, or the value is skipped on the
        // next load.
        ES2Writer writer = ES2Writer.Create(SettingsFile);
        //-----------------
        writer.Write(SpeedUnits, "SpeedUnits");
        writer.Write(TempUnits, "TempUnits");
        writer.Write(PressureUnits, "PressureUnits");
        writer.Write(FuelUnits, "FuelUnits");
        writer.Write(ErrorLogging, "ErrorLogging");
        //-----------------
        writer.Save();
        writer.Dispose();
    }
}
