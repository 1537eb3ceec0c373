/// <summary>
/// Saves and loads an ImageWidget's texture name, tiling, offsets, imported-image source and
/// transparency flag. Write always emits version 3, and Read reads later fields only when the
/// stored version includes them.
/// </summary>
public class ES2UserType_ImageWidget : ES2Type
{
    public ES2UserType_ImageWidget() : base(typeof(ImageWidget)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        ImageWidget my = (ImageWidget)obj;

        writer.Write(3);
        writer.Write(my.SelectedTextureName);
        writer.Write(my.TileX);
        writer.Write(my.TileY);
        writer.Write(my.OffsetX);
        writer.Write(my.OffsetY);
        writer.Write(my.bImportedImage);
        writer.Write(my.ImportFilePath);
        writer.Write(my.bTransparentMat);
    }

    public override object Read(ES2Reader reader)
    {
        ImageWidget c = ES2Type.GetOrCreate<ImageWidget>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        ImageWidget my = (ImageWidget)c;

        int file_version_number = reader.Read<int>();

        my.SelectedTextureName = reader.Read<string>();
        my.TileX = reader.Read<float>();
        my.TileY = reader.Read<float>();
        my.OffsetX = reader.Read<float>();
        my.OffsetY = reader.Read<float>();

        // Version 2 added the imported-image flag together with its file path. A version 2 record
        // therefore holds the number, the name, four floats, the flag and the path, and
        // bTransparentMat keeps its current value.
        if(file_version_number >= 2)
        {
            my.bImportedImage = reader.Read<bool>();
            my.ImportFilePath = reader.Read<string>();
        }

        if(file_version_number >= 3)
        {
            my.bTransparentMat = reader.Read<bool>();
        }
    }
}
