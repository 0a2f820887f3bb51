// Stand-in for the ad service (UnityEngine.Advertisements). Ad services are not rebuilt: nothing
// is fetched or shown. Each ad prints one line, "[ad] <network>", and a rewarded ad reports that it
// was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static void Show(string _placementId, ShowOptions _showOptions)
        {
            Console.WriteLine("[ad] " + _placementId);
            if (_showOptions != null && _showOptions.resultCallback != null)
            {
                _showOptions.resultCallback(ShowResult.Finished);
            }
        }
    }
}
