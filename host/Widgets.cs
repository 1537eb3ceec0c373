// The prefabs that Resources.Load("Widgets/<name>") and the prefab fields return. Each family of
// widgets registers its own in its part of this class (the partial methods below).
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

		static partial void RegisterText();
		static partial void RegisterGauges();
		static partial void RegisterLights();
	}
}
