/*
 * Saves and restores a text element. After the base element data it stores the runtime type name
 * of its UpdateTextData component, then that component, then its TextMeshPro. On load the stored
 * type name picks the concrete updater type to read into. The text mesh is then read directly, or
 * for version 1 layouts converted from old TextMesh data into the TextMeshPro.
 */
using UnityEngine;

public class TextUpdaterPersistence : ElementPersistence
{
    /// <summary>
    /// Extends the base save with the updater and text mesh, keyed by this child's name and written
    /// after the base element's own data.
    /// </summary>
    public override void Save(string Id)
    {
        base.Save( Id);
        ES2Writer writer = WidgetPersistence.writer;
        // The runtime class name, for example PositionUpdater, is stored so that Load can choose
        // the matching generic Read.
        writer.Write(base.gameObject.GetComponent<UpdateTextData>().GetType().Name, Id + base.gameObject.name + "_updaterType");
        // All three tags share the prefix Id + object name; with Id "2_" and an object named
        // Label, the updater lands under "2_Label_updater".
        writer.Write(base.gameObject.GetComponent<UpdateTextData>(), Id + base.gameObject.name + "_updater");
        writer.Write(base.gameObject.GetComponent<TMPro.TextMeshPro>(), Id + base.gameObject.name + "_textMesh");
    }

    public override void Load(string Id)
    {
        // bTextUpdater is true only while base.Load runs, and it is reset before the updater and
        // text mesh are read.
        bTextUpdater = true;
        base.Load(Id);
        bTextUpdater = false;
        ES2Reader reader = WidgetPersistence.reader;
        // The object name is used in every tag, so it must equal the name used at save time for
        // any tag to be found.
        string objectName = base.gameObject.name;
        // When the type tag is absent, the updater is skipped and loading goes straight to the
        // text mesh.
        if (reader.TagExists(Id + objectName + "_updaterType"))
        {
            string updaterString = reader.Read<string>(Id + objectName + "_updaterType");
            // Each case reads into the component of that concrete type under the shared _updater
            // tag. A name with no case reads nothing, so a new UpdateTextData subclass is saved
            // but restored only once a case is added here.
            switch (updaterString)
            {
                case "UpdateTextData":
                    // This base-class case covers text elements whose updater is plain
                    // UpdateTextData.
                    reader.Read<UpdateTextData>(Id + objectName + "_updater", base.gameObject.GetComponent<UpdateTextData>());
                    break;

                // The case strings must match exactly what GetType().Name produced at save time.
                case "GearUpdater":
                    reader.Read<GearUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<GearUpdater>());
                    break;

                case "BestLapUpdater":
                    reader.Read<BestLapUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<BestLapUpdater>());
                    break;

                case "FuelUpdater":
                    reader.Read<FuelUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<FuelUpdater>());
                    break;

                case "LapTimeUpdater":
                    reader.Read<LapTimeUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<LapTimeUpdater>());
                    break;

                case "LapUpdater":
                    reader.Read<LapUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<LapUpdater>());
                    break;

                case "LastLapUpdater":
                    reader.Read<LastLapUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<LastLapUpdater>());
                    break;

                case "PositionUpdater":
                    reader.Read<PositionUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<PositionUpdater>());
                    break;

                case "RPMUpdater":
                    reader.Read<RPMUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<RPMUpdater>());
                    break;

                case "SessionTimeUpdater":
                    reader.Read<SessionTimeUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<SessionTimeUpdater>());
                    break;

                case "SpeedUpdater":
                    reader.Read<SpeedUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<SpeedUpdater>());
                    break;

                case "SessionUpdater":
                    reader.Read<SessionUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<SessionUpdater>());
                    break;

                case "AirTempUpdater":
                    reader.Read<AirTempUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<AirTempUpdater>());
                    break;

                case "TrackTempUpdater":
                    reader.Read<TrackTempUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<TrackTempUpdater>());
                    break;

                case "OilTempUpdater":
                    reader.Read<OilTempUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<OilTempUpdater>());
                    break;

                case "WaterTempUpdater":
                    reader.Read<WaterTempUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<WaterTempUpdater>());
                    break;

                case "TyreTempUpdater":
                    reader.Read<TyreTempUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<TyreTempUpdater>());
                    break;

                case "BrakeTempUpdater":
                    reader.Read<BrakeTempUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<BrakeTempUpdater>());
                    break;

                case "TyreWearValuesUpdater":
                    reader.Read<TyreWearValuesUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<TyreWearValuesUpdater>());
                    break;

                case "SplitTimeUpdater":
                    reader.Read<SplitTimeUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<SplitTimeUpdater>());
                    break;

                case "FuelLapsUpdater":
                    reader.Read<FuelLapsUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<FuelLapsUpdater>());
                    break;

                case "FuelLastLapUpdater":
                    reader.Read<FuelLastLapUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<FuelLastLapUpdater>());
                    break;

                case "DeltaUpdater":
                    reader.Read<DeltaUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<DeltaUpdater>());
                    break;

                case "IntervalsUpdater":
                    reader.Read<IntervalsUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<IntervalsUpdater>());
                    break;

                case "TyrePressureUpdater":
                    reader.Read<TyrePressureUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<TyrePressureUpdater>());
                    break;

                case "BrakeBiasUpdater":
                    reader.Read<BrakeBiasUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<BrakeBiasUpdater>());
                    break;

                case "BatteryUpdater":
                    reader.Read<BatteryUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<BatteryUpdater>());
                    break;

                case "BatteryAllocNumUpdater":
                    reader.Read<BatteryAllocNumUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<BatteryAllocNumUpdater>());
                    break;

                case "TimeLapUpdater":
                    reader.Read<TimeLapUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<TimeLapUpdater>());
                    break;

                case "ABSActiveUpdater":
                    reader.Read<ABSActiveUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<ABSActiveUpdater>());
                    break;

                case "TCActiveUpdater":
                    reader.Read<TCActiveUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<TCActiveUpdater>());
                    break;

                case "FuelTimeUpdater":
                    reader.Read<FuelTimeUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<FuelTimeUpdater>());
                    break;

                case "FuelLapAverageUpdater":
                    reader.Read<FuelLapAverageUpdater>(Id + objectName + "_updater", base.gameObject.GetComponent<FuelLapAverageUpdater>());
                    break;
            }
        }

        //handle legacy ConvertToTMP
        if (SaveLoadLayout.GlobalFileVersion == 1)
        {
            //load into temp text mesh
            var tempObject = new GameObject();
            // For version 1 the _textMesh tag holds TextMesh data, so it is read into a TextMesh
            // on a temporary GameObject rather than into the TextMeshPro.
            TextMesh oldTextMesh = tempObject.AddComponent<TextMesh>();
            reader.Read<TextMesh>(Id + objectName + "_textMesh", oldTextMesh);

            //convert
            TMPro.TextMeshPro newTextMesh = base.gameObject.GetComponent<TMPro.TextMeshPro>();

            if (newTextMesh != null)
            {
                // Only colour, text and font carry over; other TextMesh settings are dropped along
                // with the temporary object.
                newTextMesh.color = oldTextMesh.color;
                newTextMesh.text = oldTextMesh.text;

                // Only arial is compared ignoring case; bd-digital and quartz must match exactly,
                // so a font named Quartz falls through to the arial SDF default below.
                if (oldTextMesh.font.name.ToLower() == "arial")
                {
                    newTextMesh.font = Resources.Load("arial SDF", typeof(TMPro.TMP_FontAsset)) as TMPro.TMP_FontAsset;
                }
                else if (oldTextMesh.font.name == "bd-digital")
                {
                    newTextMesh.font = Resources.Load("BD-Digital SDF", typeof(TMPro.TMP_FontAsset)) as TMPro.TMP_FontAsset;
                }
                else if (oldTextMesh.font.name == "quartz")
                {
                    newTextMesh.font = Resources.Load("quartz SDF", typeof(TMPro.TMP_FontAsset)) as TMPro.TMP_FontAsset;
                }
                else
                {
                    newTextMesh.font = Resources.Load("arial SDF", typeof(TMPro.TMP_FontAsset)) as TMPro.TMP_FontAsset;
                }
                // The renderer takes the chosen font asset's material so that it matches the new
                // font.
                newTextMesh.GetComponent<Renderer>().sharedMaterial = newTextMesh.font.material;
            }
            else
            {
                // Without a TextMeshPro the conversion is skipped and only logged, and the
                // temporary object is still destroyed.
                Main.Log("TextMeshPro object null", true);
            }

            //destroy temp object
            Destroy(tempObject);
        }
        else
        {
            // Other versions read straight into the TextMeshPro component.
            reader.Read<TMPro.TextMeshPro>(Id + objectName + "_textMesh", base.gameObject.GetComponent<TMPro.TextMeshPro>());
        }
    }
}
