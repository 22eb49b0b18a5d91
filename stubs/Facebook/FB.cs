// Stand-in for the Facebook SDK (sign-in): Init answers; login succeeds as one stand-in user; graph
// calls about "me" are answered from that user.
using System.Collections.Generic;
using LitJson;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET, POST, DELETE }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IGraphResult : IResult { }

    public class AccessToken
    {
        public string TokenString { get; internal set; }
        public string UserId { get; internal set; }
    }

    internal class Result : ILoginResult, IGraphResult
    {
        public string Error { get; internal set; }
        public bool Cancelled { get; internal set; }
        public string RawResult { get; internal set; }
        public AccessToken AccessToken { get; internal set; }
    }

    public sealed class FB
    {
        /// <summary>The stand-in user: id, first_name, last_name, email.</summary>
        public static readonly Dictionary<string, string> User = new Dictionary<string, string>
        {
            { "id", "100001" }, { "first_name", "Stand" }, { "last_name", "In" }, { "email", "stand.in@example.com" },
        };

        static FB() { StandIn.Engine.Resetting += () => IsLoggedIn = false; }

        public static bool IsLoggedIn { get; private set; }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            IsLoggedIn = true;
            callback?.Invoke(new Result { AccessToken = new AccessToken { TokenString = "token-" + User["id"], UserId = User["id"] }, RawResult = "{}" });
        }

        public static void LogOut() { IsLoggedIn = false; }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            var result = new Result();
            if (!IsLoggedIn) result.Error = "Not logged in";
            else if (query.TrimStart('/').StartsWith("me?") || query.Trim('/') == "me")
            {
                var me = new JsonData();
                foreach (var pair in User) me[pair.Key] = pair.Value;
                me["picture"] = new JsonData();
                me["picture"]["data"] = new JsonData();
                me["picture"]["data"]["url"] = "https://graph.example/" + User["id"] + "/picture";
                result.RawResult = me.ToJson();
            }
            else result.Error = "Unknown query " + query;
            callback?.Invoke(result);
        }
    }
}
