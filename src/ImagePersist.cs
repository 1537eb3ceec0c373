/*
 * Saves and loads the sibling ImageWidget with the shared ES2 writer and reader under Id plus
 * object name plus "_ImageWidget", after the base element data.
 */
using UnityEngine;

public class ImagePersist : ElementPersistence 
{
    public override void Save(string Id)
    {
        base.Save(Id);

        ES2Writer writer = WidgetPersistence.writer;
        writer.Write<ImageWidget>(base.gameObject.GetComponent<ImageWidget>(), Id+base.gameObject.name+"_ImageWidget");
    }

    public override void Load(string Id)
    {
        base.Load(Id);

        ES2Reader reader = WidgetPersistence.reader;
        reader.Read<ImageWidget>(Id+base.gameObject.name+"_ImageWidget", base.gameObject.GetComponent<ImageWidget>());
    }
}
