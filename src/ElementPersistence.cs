using UnityEngine;

/// <summary>
/// Base save and load for a widget: the GameObject is stored under the layout Id joined to the
/// object name, so the names must be unique within one Id.
/// </summary>
public class ElementPersistence : MonoBehaviour
{
    /// <summary>
    /// A static flag shared by all instances; whoever sets it must do so before Load to get the
    /// version 1 fixes below.
    /// </summary>
    public static bool bTextUpdater = false;

    public virtual void Save(string Id)
    {      
        WidgetPersistence.writer.Write(this.gameObject, Id + this.gameObject.name);
    }

    public virtual void Load(string Id)
    {          
        string objectName = this.gameObject.name;
        Vector3 scale = Vector3.zero; 
        // Version 1 files hold a scale for text widgets that is no longer correct, so the current
        // scale is saved first and restored after reading.
        if(bTextUpdater && SaveLoadLayout.GlobalFileVersion==1)
        {
            scale = this.gameObject.transform.localScale;
        }

        string tag = Id + objectName;
        // When the tag is missing, the object keeps its current state and a message is logged.
        if (WidgetPersistence.reader.TagExists(tag))
        {
            WidgetPersistence.reader.Read(tag,
          this.gameObject);
        }
        else
        {
            Main.Log("Tag not found:" + tag, true);
        }

        //(changed in version 2 for real scale label)
        if (bTextUpdater && SaveLoadLayout.GlobalFileVersion == 1)
        {
            this.gameObject.transform.localScale = new Vector3(scale.x, scale.y, scale.z);
            //hack fix      see WidgetPersistence  line around 118 . Saving id is set before setting the parent, when set parent the z is zeroed, fix it here
            Vector3 pos = this.gameObject.transform.localPosition;
            // Version 1 files leave the Z position unusable for text widgets, so it is forced to 0
            // after the read.
            this.gameObject.transform.localPosition = new Vector3(pos.x, pos.y, 0.0f);
        }
    }    
}
