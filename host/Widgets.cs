// The prefabs that Resources.Load("Widgets/<name>") and the prefab fields return. Each family of
// widgets registers its own in its part of this class.
namespace Host
{
	public static partial class Widgets
	{
		public static void Register()
		{
			RegisterText();
			RegisterGauges();
			RegisterLights();
		}
	}
}
