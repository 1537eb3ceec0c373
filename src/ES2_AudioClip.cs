/*
 * Saves an AudioClip's name, sample count, channel count, frequency and sample data, and builds a
 * new clip from them on load. Write leads with a field count of 5; Read walks fields by index and
 * creates the clip at the fifth, once the first four are known.
 */
using System.ComponentModel;
using UnityEngine;


[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ES2_AudioClip : ES2Type
{
    public ES2_AudioClip() : base(typeof(AudioClip)) { key = 25; }

    public override void Write(object data, ES2Writer writer)
    {
        AudioClip saveAC = (AudioClip)data;
        writer.writer.Write((byte)5);
        // GetData fills samples for all channels, so the buffer needs samples times channels
        // floats; a 1,000-sample stereo clip needs 2,000.
        float[] samples = new float[saveAC.samples * saveAC.channels];
        saveAC.GetData(samples, 0);
        writer.writer.Write(saveAC.name);
        writer.writer.Write(saveAC.samples);
        writer.writer.Write(saveAC.channels);
        writer.writer.Write(saveAC.frequency);
        writer.Write<float>(samples);
    }

    public override object Read(ES2Reader reader)
    {
        AudioClip loadAC = null;
        int fieldCount = reader.reader.ReadByte();
        string clipName = string.Empty;
        int clipSamples = 0;
        int clipChannels = 0;
        int clipFrequency = 0;

        // A stored count below 5 ends the loop before the clip exists, returning null; a count
        // above 5 returns at index 5 through the default case.
        for (int i = 0; i < fieldCount; i++)
        {
            switch (i)
            {
                case 0:
                    clipName = reader.reader.ReadString();
                    break;
                case 1:
                    clipSamples = reader.reader.ReadInt32();
                    break;
                case 2:
                    clipChannels = reader.reader.ReadInt32();
                    break;
                case 3:
                    clipFrequency = reader.reader.ReadInt32();
                    break;
                case 4:
                    loadAC = AudioClip.Create(clipName, clipSamples, clipChannels, clipFrequency, false);
                    loadAC.SetData(reader.ReadArray<float>(new ES2_float()), 0);
                    break;
                default:
                    return loadAC;
            }
        }
        return loadAC;
    }
}
