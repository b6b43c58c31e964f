// Stand-in for the engine's scene manager: scenes are the host's build list (Engine.AddScene), and an
// asynchronous load completes at the start of the next frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return Engine.activeScene;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.RequestLoad(sceneBuildIndex);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
    }
}
