/*
 * Saves and loads one widget. Its type name, transform and parent name go under a tag prefix built
 * from the widget number, and then each direct child with an ElementPersistence saves or loads
 * with the same prefix. writer and reader are static, so they must be set before any Save or Load.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public class WidgetPersistence : MonoBehaviour
{
    public string Id;

    public static ES2Writer writer;

    public static ES2Reader reader;

    public void Save(int widgetNumber)
    {
        // Widget 3 gives the prefix "3_", so its tags are "3_type", "3_transform" and "3_parent".
        Id = widgetNumber + "_";
        string escapedCloneString = Regex.Escape("(Clone)");
        // Removes the "(Clone)" suffix that Unity adds to instantiated objects, so the stored type
        // is the plain object name.
        string objectName = Regex.Replace(name, escapedCloneString, string.Empty);
        writer.Write(objectName, Id + "type");
        writer.Write(transform, Id + "transform");
        writer.Write(transform.parent.name, Id + "parent");

        for (int i = 0; i < transform.childCount; i++)
        {
            ElementPersistence p = transform.GetChild(i).GetComponent<ElementPersistence>();

            if (p)
            {
                p.Save(Id);
            }
        }
    }

    public void Load(int widgetNumber)
    {
        Id = widgetNumber + "_";
        reader.Read(Id + "transform", transform);

        //hook up to parent
        if (SaveLoadLayout.GlobalFileVersion >= 6){
            string parentName = reader.Read<string>(Id + "parent");
            GameObject parentObject = DashScene.FindByName(parentName);
            if (parentObject != null){
                // Passing false keeps the local values just read instead of preserving the world
                // position.
                transform.SetParent(parentObject.transform, false);
            }
        }

        for (int i = 0; i < transform.childCount; i++)
        {
            ElementPersistence p = transform.GetChild(i).GetComponent<ElementPersistence>();

            if (p)
            {
                p.Load(Id);
            }
        }
    }
}
