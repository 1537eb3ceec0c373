using UnityEngine;


	public class RPMBarSolidUpdaterPersist : ElementPersistence 
	{

		public override void Save(string Id)
		{
			base.Save(Id);

			// The shared writer must already be opened by WidgetPersistence before Save is called.
			ES2Writer writer = WidgetPersistence.writer;
			
			// write updater data
			writer.Write(gameObject.GetComponent<RPMBarSolidUpdater>(), Id + gameObject.name + "_updater");
		}

		public override void Load(string Id)
		{
			base.Load(Id);

			ES2Reader reader = WidgetPersistence.reader;


			// we need existing RPM classes (probably solid for handling updates) and also component type to write onto
			reader.Read(Id + gameObject.name + "_updater", gameObject.GetComponent<RPMBarSolidUpdater>());
		}
	}
