/*
 * Lazily creates the shared scene and event system on first access; Close disposes the scene and
 * drops both, so the next access builds new ones.
 */
namespace ETHotfix
{
	public static class Game
	{
		private static Scene scene;

		public static Scene Scene
		{
			get
			{
				if (scene != null)
				{
					return scene;
				}
				scene = new Scene();
				return scene;
			}
		}

		private static EventSystem eventSystem;

		public static EventSystem EventSystem
		{
			get
			{
				return eventSystem ?? (eventSystem = new EventSystem());
			}
		}

		public static void Close()
		{
			scene?.Dispose();
			scene = null;
			eventSystem = null;
		}
	}
}
