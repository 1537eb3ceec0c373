/*
 * Fills the global type table that the save system consults, mapping each supported System.Type to
 * one ES2Type serializer instance, then marks the system as initialised. The component exists only
 * to trigger that work: Awake calls the static Init, and Start destroys the component's
 * GameObject. Init builds a brand-new dictionary on every call, so anything put into
 * ES2TypeManager.types before it runs is discarded, and repeated calls rebuild the same table.
 * Entries cover Unity engine types, C# primitives and string, and the application's own
 * components, whose serializers are the ES2UserType_ classes.
 */
using System;
using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Awake and Start run in the editor as well, so the table is filled while
/// editing a scene and not only in play mode.
/// </summary>
[ExecuteInEditMode]
public class ES2Init : MonoBehaviour
{

    /// <summary>
    /// Registration happens in Awake, which Unity calls before any Start on objects loaded with the
    /// same scene, so their Start code can already rely on the table.
    /// </summary>
    public void Awake()
    {
        ES2Init.Init();
    }
    /// <summary>
    /// After registration the object has no further role, so it removes its own GameObject once
    /// Start runs.
    /// </summary>
    public void Start()
    {
        // Unity refuses Destroy in edit mode and asks for DestroyImmediate there.
        // Application.isEditor is also true when playing inside the editor, so the immediate form
        // is used there too, and the deferred Destroy only in a built player.
        if (Application.isEditor)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Static so it can be called without a component instance; it does not check ES2.initialised,
    /// so each call repeats the full registration.
    /// </summary>
    public static void Init()
    {
        // Replacing the dictionary rather than clearing it drops any previous entries; each
        // following line uses the indexer, so registering the same type twice keeps the later
        // serializer instead of throwing.
        ES2TypeManager.types = new System.Collections.Generic.Dictionary<System.Type, ES2Type>();
        // Unity maths, rendering, asset and collider types come first.
        ES2TypeManager.types[typeof(Vector2)] = new ES2_Vector2();

        ES2TypeManager.types[typeof(Vector3)] = new ES2_Vector3();

        ES2TypeManager.types[typeof(Vector4)] = new ES2_Vector4();

        ES2TypeManager.types[typeof(Texture2D)] = new ES2_Texture2D();

        ES2TypeManager.types[typeof(Quaternion)] = new ES2_Quaternion();

        ES2TypeManager.types[typeof(Mesh)] = new ES2_Mesh();

        ES2TypeManager.types[typeof(Color)] = new ES2_Color();

        ES2TypeManager.types[typeof(Color32)] = new ES2_Color32();

        ES2TypeManager.types[typeof(Material)] = new ES2_Material();

        ES2TypeManager.types[typeof(Rect)] = new ES2_Rect();

        ES2TypeManager.types[typeof(Bounds)] = new ES2_Bounds();

        ES2TypeManager.types[typeof(BoxCollider)] = new ES2_BoxCollider();

        ES2TypeManager.types[typeof(CapsuleCollider)] = new ES2_CapsuleCollider();

        ES2TypeManager.types[typeof(SphereCollider)] = new ES2_SphereCollider();

        ES2TypeManager.types[typeof(MeshCollider)] = new ES2_MeshCollider();

        // C# built-in value types and string follow, each with its own serializer class.
        ES2TypeManager.types[typeof(bool)] = new ES2_bool();

        ES2TypeManager.types[typeof(byte)] = new ES2_byte();

        ES2TypeManager.types[typeof(char)] = new ES2_char();

        ES2TypeManager.types[typeof(decimal)] = new ES2_decimal();

        ES2TypeManager.types[typeof(double)] = new ES2_double();

        ES2TypeManager.types[typeof(float)] = new ES2_float();

        ES2TypeManager.types[typeof(int)] = new ES2_int();

        ES2TypeManager.types[typeof(long)] = new ES2_long();

        ES2TypeManager.types[typeof(short)] = new ES2_short();

        ES2TypeManager.types[typeof(string)] = new ES2_string();

        ES2TypeManager.types[typeof(uint)] = new ES2_uint();

        ES2TypeManager.types[typeof(ulong)] = new ES2_ulong();

        ES2TypeManager.types[typeof(ushort)] = new ES2_ushort();

        // The key is System.Enum itself; a concrete enum type is a different Type object, so it
        // matches this entry only where the lookup maps it to Enum.
        ES2TypeManager.types[typeof(Enum)] = new ES2_Enum();

        ES2TypeManager.types[typeof(Matrix4x4)] = new ES2_Matrix4x4();

        ES2TypeManager.types[typeof(BoneWeight)] = new ES2_BoneWeight();

        ES2TypeManager.types[typeof(sbyte)] = new ES2_sbyte();

        ES2TypeManager.types[typeof(GradientAlphaKey)] = new ES2_GradientAlphaKey();

        ES2TypeManager.types[typeof(GradientColorKey)] = new ES2_GradientColorKey();

        ES2TypeManager.types[typeof(Gradient)] = new ES2_Gradient();

        ES2TypeManager.types[typeof(Sprite)] = new ES2_Sprite();

        ES2TypeManager.types[typeof(ES2AutoSaveManager)] = new ES2_ES2AutoSaveManager();

        ES2TypeManager.types[typeof(DateTime)] = new ES2_DateTime();

        ES2TypeManager.types[typeof(PolygonCollider2D)] = new ES2_PolygonCollider2D();

        // System.Object gets an entry of its own, separate from every more specific type
        // registered here.
        ES2TypeManager.types[typeof(object)] = new ES2_object();

        ES2TypeManager.types[typeof(Texture)] = new ES2_Texture();

        // From here on the serializers are ES2UserType_ classes that define their own
        // field-by-field layouts; Transform is the first of them.
        ES2TypeManager.types[typeof(Transform)] = new ES2UserType_UnityEngineTransform();

        ES2TypeManager.types[typeof(AudioClip)] = new ES2_AudioClip();

        // Application components, each paired with its own ES2UserType_ class; a new saveable
        // component needs a line here, since a type absent from this table has no entry.
        ES2TypeManager.types[typeof(ABSActiveUpdater)] = new ES2UserType_ABSActiveUpdater();

        ES2TypeManager.types[typeof(AirTempUpdater)] = new ES2UserType_AirTempUpdater();

        ES2TypeManager.types[typeof(BackgroundUpdater)] = new ES2UserType_BackgroundUpdater();

        ES2TypeManager.types[typeof(BatteryAllocationUpdater)] = new ES2UserType_BatteryAllocationUpdater();

        ES2TypeManager.types[typeof(BatteryAllocNumUpdater)] = new ES2UserType_BatteryAllocNumUpdater();

        ES2TypeManager.types[typeof(BatteryBarUpdater)] = new ES2UserType_BatteryBarUpdater();

        ES2TypeManager.types[typeof(BatteryUpdater)] = new ES2UserType_BatteryUpdater();

        ES2TypeManager.types[typeof(BestLapUpdater)] = new ES2UserType_BestLapUpdater();

        ES2TypeManager.types[typeof(BoostGauge)] = new ES2UserType_BoostGauge();

        ES2TypeManager.types[typeof(BoxWidget)] = new ES2UserType_BoxWidget();

        ES2TypeManager.types[typeof(BrakeBiasUpdater)] = new ES2UserType_BrakeBiasUpdater();

        ES2TypeManager.types[typeof(BrakeTempUpdater)] = new ES2UserType_BrakeTempUpdater();

        ES2TypeManager.types[typeof(DeltaUpdater)] = new ES2UserType_DeltaUpdater();

        ES2TypeManager.types[typeof(DRSUpdater)] = new ES2UserType_DRSUpdater();

        ES2TypeManager.types[typeof(FuelBarUpdater)] = new ES2UserType_FuelBarUpdater();

        ES2TypeManager.types[typeof(FuelGauge)] = new ES2UserType_FuelGauge();

        ES2TypeManager.types[typeof(FuelLapAverageUpdater)] = new ES2UserType_FuelLapAverageUpdater();

        ES2TypeManager.types[typeof(FuelLapsUpdater)] = new ES2UserType_FuelLapsUpdater();

        ES2TypeManager.types[typeof(FuelLastLapUpdater)] = new ES2UserType_FuelLastLapUpdater();

        ES2TypeManager.types[typeof(FuelTimeUpdater)] = new ES2UserType_FuelTimeUpdater();

        ES2TypeManager.types[typeof(FuelUpdater)] = new ES2UserType_FuelUpdater();

        ES2TypeManager.types[typeof(GearUpdater)] = new ES2UserType_GearUpdater();

        ES2TypeManager.types[typeof(ImageWidget)] = new ES2UserType_ImageWidget();

        ES2TypeManager.types[typeof(IntervalsUpdater)] = new ES2UserType_IntervalsUpdater();

        ES2TypeManager.types[typeof(LapTimeUpdater)] = new ES2UserType_LapTimeUpdater();

        ES2TypeManager.types[typeof(LapUpdater)] = new ES2UserType_LapUpdater();

        ES2TypeManager.types[typeof(LastLapUpdater)] = new ES2UserType_LastLapUpdater();

        ES2TypeManager.types[typeof(LineWidget)] = new ES2UserType_LineWidget();

        ES2TypeManager.types[typeof(OilTempUpdater)] = new ES2UserType_OilTempUpdater();

        ES2TypeManager.types[typeof(P2PUpdater)] = new ES2UserType_P2PUpdater();

        ES2TypeManager.types[typeof(PositionUpdater)] = new ES2UserType_PositionUpdater();

        ES2TypeManager.types[typeof(RPMBarBuilder)] = new ES2UserType_RPMBarBuilder();

        ES2TypeManager.types[typeof(RPMBarSolidUpdater)] = new ES2UserType_RPMBarSolidUpdater();

        ES2TypeManager.types[typeof(RPMBarUpdater)] = new ES2UserType_RPMBarUpdater();

        ES2TypeManager.types[typeof(RPMGauge)] = new ES2UserType_RPMGauge();

        ES2TypeManager.types[typeof(RPMLightController)] = new ES2UserType_RPMLightController();

        ES2TypeManager.types[typeof(RPMUpdater)] = new ES2UserType_RPMUpdater();

        ES2TypeManager.types[typeof(SessionTimeUpdater)] = new ES2UserType_SessionTimeUpdater();

        ES2TypeManager.types[typeof(SessionUpdater)] = new ES2UserType_SessionUpdater();

        ES2TypeManager.types[typeof(SpeedGauge)] = new ES2UserType_SpeedGauge();

        ES2TypeManager.types[typeof(SpeedUpdater)] = new ES2UserType_SpeedUpdater();

        ES2TypeManager.types[typeof(SplitTimeUpdater)] = new ES2UserType_SplitTimeUpdater();

        ES2TypeManager.types[typeof(SteeringUpdater)] = new ES2UserType_SteeringUpdater();

        ES2TypeManager.types[typeof(TCActiveUpdater)] = new ES2UserType_TCActiveUpdater();

        ES2TypeManager.types[typeof(TimeLapUpdater)] = new ES2UserType_TimeLapUpdater();

        // TextMeshPro is written with its namespace because the file has no using directive for
        // TMPro.
        ES2TypeManager.types[typeof(TMPro.TextMeshPro)] = new ES2UserType_TMProTextMeshPro();

        ES2TypeManager.types[typeof(TrackTempUpdater)] = new ES2UserType_TrackTempUpdater();

        ES2TypeManager.types[typeof(TyrePressureUpdater)] = new ES2UserType_TyrePressureUpdater();

        ES2TypeManager.types[typeof(TyreTempIndicator)] = new ES2UserType_TyreTempIndicator();

        ES2TypeManager.types[typeof(TyreTempUpdater)] = new ES2UserType_TyreTempUpdater();

        ES2TypeManager.types[typeof(TyreWearUpdater)] = new ES2UserType_TyreWearUpdater();

        ES2TypeManager.types[typeof(TyreWearValuesUpdater)] = new ES2UserType_TyreWearValuesUpdater();

        ES2TypeManager.types[typeof(AnimationCurve)] = new ES2UserType_UnityEngineAnimationCurve();

        ES2TypeManager.types[typeof(GameObject)] = new ES2UserType_UnityEngineGameObject();

        ES2TypeManager.types[typeof(Keyframe)] = new ES2UserType_UnityEngineKeyframe();

        // RectTransform gets its own entry because dictionary keys compare Type objects exactly,
        // so a lookup by RectTransform does not find the Transform entry.
        ES2TypeManager.types[typeof(RectTransform)] = new ES2UserType_UnityEngineRectTransform();

        ES2TypeManager.types[typeof(TextMesh)] = new ES2UserType_UnityEngineTextMesh();

        ES2TypeManager.types[typeof(UpdateTextData)] = new ES2UserType_UpdateTextData();

        ES2TypeManager.types[typeof(WaterTempUpdater)] = new ES2UserType_WaterTempUpdater();

        ES2TypeManager.types[typeof(WidgetInfo)] = new ES2UserType_WidgetInfo();

        ES2TypeManager.types[typeof(WaterGauge)] = new ES2UserType_WaterGauge();

        // Set only after every entry is in place; if any serializer constructor throws, Init stops
        // before this line and the flag keeps its previous value.
        ES2.initialised = true;
    }
}
