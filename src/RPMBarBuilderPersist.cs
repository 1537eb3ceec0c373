/*
 * Saves and loads the sibling RPMBarBuilder's fields as a named preset through ES2 under the
 * rpmBuilderPreset tag. Saving writes into the project's Resources/RPMPresets folder, and loading
 * reads from Resources.
 */
using UnityEngine;

public class RPMBarBuilderPersist : ElementPersistence
{
    //Save out preset
    public void SavePreset(string FileName)
    {
        Debug.Log("Saving preset " + FileName);
        ES2.Save(base.gameObject.GetComponent<RPMBarBuilder>(), Application.dataPath + "/Resources/RPMPresets/" + FileName + ".bytes?tag=rpmBuilderPreset");
    }

    //Load in preset
    public void LoadPreset(string FileName)
    {
        Debug.Log("Load preset " + FileName);
        ES2.Load("RPMPresets/" + FileName + ".bytes?tag=rpmBuilderPreset&savelocation=resources", base.gameObject.GetComponent<RPMBarBuilder>());
    }
}
