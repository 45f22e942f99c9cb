// Stand-in for the Unity engine's UI module: SaveAndBack imports UnityEngine.UI and calls nothing in it.
namespace UnityEngine.UI
{
	public static class UIModule {
	}
}
