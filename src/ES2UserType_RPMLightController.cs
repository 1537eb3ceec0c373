/*
 * Saves and loads an RPMLightController's RPM range and step lists, light colours, light and
 * backing types, blink, tint and alarm settings, and its DRS flag. Write always emits version 5
 * with every field. Read records the stored version on the component, reads fields tier by tier,
 * and for records before version 4 derives the backing type from the light type.
 */
using UnityEngine;

public class ES2UserType_RPMLightController : ES2Type
{
    public ES2UserType_RPMLightController() : base(typeof(RPMLightController)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        RPMLightController my = (RPMLightController)obj;

        // Fields are written in the same order as Read's tiers: the range data, then the version 3
        // group, the version 4 group, and finally bShowDRS.
        writer.Write(5);
        writer.Write(my.RPMRangeType);
        writer.Write(my.RPMPeakRangeStart);
        writer.Write(my.RPMPeakStepValues);
        writer.Write(my.RPMCustomStepValues);
        writer.Write(my.RPMLightColourList);
        writer.Write(my.bShowBackground);
        writer.Write(my.SelectedLightType);
        writer.Write(my.bBlinkEnabled);
        writer.Write(my.BlinkThreshold);
        writer.Write(my.NumberOfLights);
        writer.Write(my.SelectedLightBacking);
        writer.Write(my.bTintBacking);
        writer.Write(my.TintAlpha);
        writer.Write(my.bAlarmEnabled);
        writer.Write(my.AlarmThreshold);
        writer.Write(my.AlarmColour);


        // V5 FIELDS //

        writer.Write(my.bShowDRS);
        
    }

    public override object Read(ES2Reader reader)
    {
        RPMLightController c = ES2Type.GetOrCreate<RPMLightController>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        RPMLightController my = (RPMLightController)c;

        int file_version_number = reader.Read<int>();
        // The stored version is kept on the component as LoadedFileVersion, where other code can
        // see which layout it came from.
        my.LoadedFileVersion = file_version_number;
        my.RPMRangeType = reader.Read<RPMLightController.RPMRangeTypes>();
        my.RPMPeakRangeStart = reader.Read<float>();
        my.RPMPeakStepValues = reader.ReadList<float>();
        my.RPMCustomStepValues = reader.ReadList<float>();
        
        // Versions 1 and 2 have the same layout here: the range type, peak start and the two step
        // lists. The version 3 group starting with the colour list is read only when the stored
        // number allows it.
        if (file_version_number >= 3)
        {
            my.RPMLightColourList = reader.ReadList<Color>();
            my.bShowBackground = reader.Read<bool>();
            my.SelectedLightType = reader.Read<RPMLightController.LightType>();
            my.bBlinkEnabled = reader.Read<bool>();
            my.BlinkThreshold = reader.Read<float>();
        }

        // Version 4 added the light count, backing type, tint and alarm settings. Older records
        // skip them and instead receive the derived backing type.
        if(file_version_number >= 4)
        {
            my.NumberOfLights = reader.Read<int>();
            my.SelectedLightBacking = reader.Read<RPMLightController.LightBackingType>(); 
            my.bTintBacking = reader.Read<bool>();
            my.TintAlpha = reader.Read<float>();
            my.bAlarmEnabled = reader.Read<bool>();
            my.AlarmThreshold = reader.Read<float>();
            my.AlarmColour = reader.Read<Color>();
        }
        else // back port an edited file!
        {
            // Each light type maps to one backing: Bright or the enum's default value gives LED,
            // Dash gives None, Flat gives BlackCircle and FlatSquare gives BlackSquare. Other
            // types leave SelectedLightBacking unchanged. Records older than version 3 do not
            // store SelectedLightType, so the mapping uses whatever light type the instance
            // already holds.
            if (my.SelectedLightType == RPMLightController.LightType.Bright || my.SelectedLightType == default(RPMLightController.LightType))
            {
                my.SelectedLightBacking = RPMLightController.LightBackingType.LED;
            }

            if(my.SelectedLightType == RPMLightController.LightType.Dash)
            {
                my.SelectedLightBacking = RPMLightController.LightBackingType.None;
            }

            if(my.SelectedLightType == RPMLightController.LightType.Flat)
            {
                my.SelectedLightBacking = RPMLightController.LightBackingType.BlackCircle;
            }

            if(my.SelectedLightType == RPMLightController.LightType.FlatSquare)
            {
                my.SelectedLightBacking = RPMLightController.LightBackingType.BlackSquare;
            }
        }

        // v5 FIELDS //
        if(file_version_number >= 5)
        {
            // bShowDRS is read last, matching its place at the end of Write. Records older than
            // version 5 leave it unchanged.
            my.bShowDRS = reader.Read<bool>();
        }
    }
}
