// Stand-in for Unity Ads: no video is shown; the viewer's result is set by the host.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId)
        {
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            System.Console.WriteLine("ad " + placementId + ": " + result);
            if (showOptions.resultCallback != null)
            {
                showOptions.resultCallback(result);
            }
        }
    }
}
