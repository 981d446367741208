// Stand-in for the Unity engine's UnityEngine.SceneManagement namespace. A script imports it and
// calls nothing in it; levels load through Application.LoadLevel here.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
