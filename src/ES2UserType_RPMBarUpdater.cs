/*
 * Saves and loads an RPMBarUpdater's colour override, guide and tick display flags, and its bar
 * preset. Write emits version 1 followed by the seven values. Read consumes them in the same order
 * without any version checks.
 */
using UnityEngine;

public class ES2UserType_RPMBarUpdater : ES2Type
{
    public ES2UserType_RPMBarUpdater() : base(typeof(RPMBarUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        // The version must come before the fields because Read takes an int first. The blank gaps
        // in this method add nothing to the stream.
        writer.Write(1);

        RPMBarUpdater my = (RPMBarUpdater)obj;
       
        writer.Write(my.bIgnoreDefaultColour);
        writer.Write(my.CustomColour);
        
       
        
        writer.Write(my.bNonLinearMode);
        writer.Write(my.bDisplayBottomGuide);
        writer.Write(my.bDisplayRPMGuide);
        writer.Write(my.rpmBarPreset);
        
        
        writer.Write(my.bDisplayRPMTickPoints);
        

    }

    public override object Read(ES2Reader reader)
    {
        RPMBarUpdater c = ES2Type.GetOrCreate<RPMBarUpdater>();

        
        Read(reader, c);
        
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
       
        RPMBarUpdater my = (RPMBarUpdater)c;

        // Version 1 is the only layout written, so all fields below are read in sequence, with the
        // preset read as its enum type.
        int file_version_number = reader.Read<int>();


        my.bIgnoreDefaultColour = reader.Read<bool>();
        my.CustomColour = reader.Read<Color>();
        
        
        
        my.bNonLinearMode = reader.Read<bool>();
        my.bDisplayBottomGuide = reader.Read<bool>();
        my.bDisplayRPMGuide = reader.Read<bool>();
        my.rpmBarPreset = reader.Read<RPMBarUpdater.RPMBarBuilderPreset>();
        
       
        
        my.bDisplayRPMTickPoints = reader.Read<bool>();
        
        
    }
}
