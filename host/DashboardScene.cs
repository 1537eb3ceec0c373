// The DashboardEditor scene's objects. Each part of the scene is built by its own part of this class.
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
	}
}
