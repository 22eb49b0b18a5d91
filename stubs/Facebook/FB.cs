// Stand-in for the Facebook SDK (sign-in): login succeeds as one stand-in user; graph calls about
// "me", its permissions and its friends (a list the host or a test fills) are answered from that
// user; app requests and shares are recorded.
using System.Collections.Generic;
using System.Linq;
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

    public interface IAppRequestResult : IResult
    {
        string RequestID { get; }
        IEnumerable<string> To { get; }
    }

    public interface IShareResult : IResult { }

    public class AccessToken
    {
        public string TokenString { get; internal set; }
        public string UserId { get; internal set; }
    }

    internal class Result : ILoginResult, IGraphResult, IAppRequestResult, IShareResult
    {
        public string RequestID { get; internal set; }
        public IEnumerable<string> To { get; internal set; }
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

        static FB()
        {
            StandIn.Engine.Resetting += () =>
            {
                IsLoggedIn = false;
                Friends.Clear();
                Playing.Clear();
                AppRequests.Clear();
                Shares.Clear();
            };
        }

        /// <summary>The stand-in user's friends: id and name (filled by the host or a test).</summary>
        public static readonly List<KeyValuePair<string, string>> Friends = new List<KeyValuePair<string, string>>();

        /// <summary>The ids of the friends who play the game.</summary>
        public static readonly HashSet<string> Playing = new HashSet<string>();

        /// <summary>Each app request sent: its message and its recipients.</summary>
        public static readonly List<KeyValuePair<string, List<string>>> AppRequests = new List<KeyValuePair<string, List<string>>>();

        /// <summary>The text of each share.</summary>
        public static readonly List<string> Shares = new List<string>();

        public static bool IsLoggedIn { get; private set; }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            // The permissions are ignored and no dialog appears, so login cannot be cancelled or
            // refused as it can in the real SDK.
            IsLoggedIn = true;
            callback?.Invoke(new Result { AccessToken = new AccessToken { TokenString = "token-" + User["id"], UserId = User["id"] }, RawResult = "{}" });
        }

        public static void LogOut() { IsLoggedIn = false; }

        /// <summary>
        /// The HTTP method and the form data have no effect in this stub, so a POST or DELETE is
        /// answered like a GET. The real SDK sends them to the Graph API.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            var result = new Result();
            if (!IsLoggedIn) result.Error = "Not logged in";
            else if (query.Trim('/') == "me/permissions") result.RawResult = "{\"data\":[{\"permission\":\"user_friends\",\"status\":\"granted\"}]}";
            else if (query.TrimStart('/').StartsWith("me/friends")) result.RawResult = FriendsPage(Friends.Where(f => Playing.Contains(f.Key)).ToList(), query);
            else if (query.TrimStart('/').StartsWith("me/invitable_friends")) result.RawResult = FriendsPage(Friends.Where(f => !Playing.Contains(f.Key)).ToList(), query);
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

        /// <summary>A page of those friends: "limit" of them from the "after" cursor (an index), with the next cursor.</summary>
        private static string FriendsPage(List<KeyValuePair<string, string>> friends, string query)
        {
            var limit = Parameter(query, "limit", friends.Count);
            var from = Parameter(query, "after", 0);
            var page = new JsonData();
            page["data"] = new JsonData();
            page["data"].SetJsonType(JsonType.Array);
            foreach (var friend in friends.Skip(from).Take(limit))
            {
                var item = new JsonData();
                item["id"] = friend.Key;
                item["name"] = friend.Value;
                item["picture"] = new JsonData();
                item["picture"]["data"] = new JsonData();
                item["picture"]["data"]["url"] = "https://graph.example/" + friend.Key + "/picture";
                page["data"].Add(item);
            }
            page["paging"] = new JsonData();
            page["paging"]["cursors"] = new JsonData();
            page["paging"]["cursors"]["after"] = (from + limit).ToString();
            return page.ToJson();
        }

        private static int Parameter(string query, string name, int otherwise)
        {
            var part = query.Split('?', '&').FirstOrDefault(p => p.StartsWith(name + "="));
            return part == null ? otherwise : int.Parse(part.Substring(name.Length + 1));
        }

        /// <summary>Sends the request to those friends; the answer names them.</summary>
        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            // No dialog opens, and filters, excluded ids, the recipient limit, data and title are
            // ignored. The real SDK lets the user pick and send from a dialog, which can be
            // cancelled.
            var recipients = (to ?? new string[0]).ToList();
            AppRequests.Add(new KeyValuePair<string, List<string>>(message, recipients));
            callback?.Invoke(new Result { RequestID = "request-" + AppRequests.Count, To = recipients, RawResult = "{}" });
        }

        /// <summary>Shares a link with that description on the user's wall.</summary>
        public static void ShareLink(System.Uri contentURL = null, string contentTitle = "", string contentDescription = "", System.Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            if (!IsLoggedIn)
            {
                callback?.Invoke(new Result { Error = "Not logged in" });
                return;
            }
            // Only the description is kept, and no share dialog opens, whereas the real SDK shows
            // one that the user may cancel.
            Shares.Add(contentDescription);
            callback?.Invoke(new Result { RawResult = "{}" });
        }
    }
}
