/*
 * Adds the sibling RPMLightController's settings to the element's save and load, under the tag Id
 * + object name + "_updater". On load, if the tag exists the stored values are read back into the
 * existing component. Full-edit controllers read from version 3 or earlier are moved to local
 * origin. A missing tag is only logged.
 */
using UnityEngine;

public class RPMLightController_Persist : ElementPersistence 
{
	public override void Save(string Id)
	{
		base.Save(Id);

		ES2Writer writer = WidgetPersistence.writer;
		writer.Write<RPMLightController>(gameObject.GetComponent<RPMLightController>(), Id + gameObject.name + "_updater");
	}

	public override void Load(string Id)
	{
		base.Load(Id);

		ES2Reader reader = WidgetPersistence.reader;

		string tag = Id + gameObject.name + "_updater";

		if (reader.TagExists(tag))
		{
			RPMLightController controller = gameObject.GetComponent<RPMLightController>();
			reader.Read<RPMLightController>(Id + gameObject.name + "_updater", controller);

			if (controller.LoadedFileVersion <= 3 && controller.bFullEdit)
			{
				controller.gameObject.transform.localPosition = new Vector3();
			}
		}
		else
		{
			Main.Log("Tag not found:" + tag, true);
		}
	}

}
