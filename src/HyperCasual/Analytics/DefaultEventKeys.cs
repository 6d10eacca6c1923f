/*
 * Two shared keys: PostScore with three int values and PostBestScore with one; MainParamIndex
 * stays 0, so the score is what gets sent.
 */
namespace HyperCasual.Analytics
{
    public static class DefaultEventKeys
    {
        public static readonly IEventKey PostScoreKey = new EventKey("PostScore",
            new[] { "score", "continueCount", "superPlayCount" }, new[] { typeof(int), typeof(int), typeof(int) });

        public static readonly IEventKey PostBestScoreKey = new EventKey("PostBestScore", new[] { "score" }, new[] { typeof(int) });
    }
}
