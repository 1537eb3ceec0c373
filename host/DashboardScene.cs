// The DashboardEditor scene's objects. Each part of the scene is built by its own part of this class
// (the partial methods below); a part that is not written yet builds nothing.
namespace Host
{
	public static partial class DashboardScene
	{
		public static void Create()
		{
			BuildScene();
			BuildEditing();
			BuildSaving();
			BuildLights();
		}

		static partial void BuildScene();
		static partial void BuildEditing();
		static partial void BuildSaving();
		static partial void BuildLights();
	}
}
