// Stand-ins for Unity's UI, scene and navigation parts, and for the Heyzap and Chartboost ad SDKs.
using System;

namespace UnityEngine.UI
{
    public class Slider : Component { public float value; }
    public class Image : Component { public float fillAmount = 1; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        public static void LoadScene(string sceneName) => Console.WriteLine("LoadScene " + (loadedScene = sceneName));
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f, stoppingDistance;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        void Update()
        {
            if (destination is not Vector3 target) return;
            // The agent moves straight at full speed and stops stoppingDistance short; Unity's
            // agent follows a path around obstacles and accelerates.
            var move = MathF.Min(speed * Time.deltaTime, Vector3.Distance(target, transform.position) - stoppingDistance);
            if (move > 0) transform.position += (target - transform.position).normalized * move;
        }
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd { public static void Show() => Console.WriteLine("HZInterstitialAd.Show()"); }
    public static class HZIncentivizedAd { public static void Show() => Console.WriteLine("HZIncentivizedAd.Show()"); }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }
    public static class Chartboost { public static void cacheInterstitial(CBLocation at) => Console.WriteLine("Chartboost.cacheInterstitial " + at); }
}
