// Stand-in for the PlayFab client SDK and, behind it, the game's PlayFab server (neither is to be had here):
// a plain in-memory server for one run of the program, answering each call before it returns.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;

namespace PlayFab
{
    public class PlayFabError
    {
        public string ErrorMessage;
        public string GenerateErrorReport() => "PlayFab error: " + ErrorMessage;
    }

    public class PlayFabAccount
    {
        public string PlayFabId = Guid.NewGuid().ToString("N")[..16].ToUpper(), Email, Password, DisplayName, CustomId;
        public Dictionary<string, int> Statistics = new();
        public Dictionary<string, string> Data = new();
    }

    // o título do jogo, para onde vão as chamadas
    public static class PlayFabSettings { public static string TitleId = "B0C5"; }

    // O servidor: as contas e a do cliente logado
    public static class PlayFabServer
    {
        public static List<PlayFabAccount> Accounts = new();
        public static PlayFabAccount Player;
    }

    public static class PlayFabClientAPI
    {
        static PlayFabAccount ByEmail(string email) => PlayFabServer.Accounts.FirstOrDefault(a => a.Email == email);

        static void Answer<T>(string error, Func<T> result, Action<T> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (error != null) errorCallback(new PlayFabError { ErrorMessage = error });
            else resultCallback(result());
        }

        static LoginResult LogIn(PlayFabAccount account)
        {
            PlayFabServer.Player = account;
            return new LoginResult { PlayFabId = account.PlayFabId };
        }

        static string LoggedIn() => PlayFabServer.Player == null ? "Must be logged in to call this method" : null;

        public static void RegisterPlayFabUser(RegisterPlayFabUserRequest request, Action<RegisterPlayFabUserResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            // RequireBothUsernameAndEmail is ignored here. PlayFab defaults it to true and then
            // also demands a username.
            var error = request.Email == null || !request.Email.Contains('@') ? "Invalid email address"
                : request.Password == null || request.Password.Length < 6 ? "Password must be at least 6 characters"
                : ByEmail(request.Email) != null ? "Email address already exists" : null;
            Answer(error, () =>
            {
                var account = new PlayFabAccount { Email = request.Email, Password = request.Password, DisplayName = string.IsNullOrEmpty(request.DisplayName) ? null : request.DisplayName };
                PlayFabServer.Accounts.Add(account);
                return new RegisterPlayFabUserResult();
            }, resultCallback, errorCallback);
        }

        public static void LoginWithEmailAddress(LoginWithEmailAddressRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            var account = ByEmail(request.Email);
            Answer(account == null || account.Password != request.Password ? "Invalid email address or password" : null, () => LogIn(account), resultCallback, errorCallback);
        }

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            // InfoRequestParameters is ignored. Unlike PlayFab, no combined player info comes back
            // with the login.
            var account = PlayFabServer.Accounts.FirstOrDefault(a => a.CustomId == request.CustomId);
            if (account == null && request.CreateAccount && !string.IsNullOrEmpty(request.CustomId))
            {
                PlayFabServer.Accounts.Add(account = new PlayFabAccount { CustomId = request.CustomId });
            }
            Answer(string.IsNullOrEmpty(request.CustomId) ? "Invalid custom id" : account == null ? "User not found" : null, () => LogIn(account), resultCallback, errorCallback);
        }

        public static void SendAccountRecoveryEmail(SendAccountRecoveryEmailRequest request, Action<SendAccountRecoveryEmailResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Answer(request.TitleId != PlayFabSettings.TitleId ? "Invalid title id" : ByEmail(request.Email) == null ? "Email address not found" : null, () =>
            {
                // Prints a line where PlayFab would send a real recovery email.
                Console.WriteLine("[mail] account recovery email sent to " + request.Email);
                return new SendAccountRecoveryEmailResult();
            }, resultCallback, errorCallback);
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Answer(LoggedIn(), () =>
            {
                // Each value simply overwrites the stored one, and any client may write it.
                // PlayFab applies each statistic's configured aggregation, such as Max or Sum, and
                // refuses client updates unless the title allows them.
                request.Statistics.ForEach(s => PlayFabServer.Player.Statistics[s.StatisticName] = s.Value);
                return new UpdatePlayerStatisticsResult();
            }, resultCallback, errorCallback);
        }

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            // A MaxResultsCount of zero gives an empty list here, and no upper limit applies.
            // PlayFab treats a missing count as ten and caps it at a hundred.
            Answer(LoggedIn(), () => new GetLeaderboardResult
            {
                Leaderboard = PlayFabServer.Accounts.Where(a => a.Statistics.ContainsKey(request.StatisticName))
                    .OrderByDescending(a => a.Statistics[request.StatisticName]).Skip(request.StartPosition).Take(request.MaxResultsCount)
                    .Select(a => new PlayerLeaderboardEntry { PlayFabId = a.PlayFabId, DisplayName = a.DisplayName, StatValue = a.Statistics[request.StatisticName] }).ToList()
            }, resultCallback, errorCallback);
        }

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Answer(LoggedIn(), () =>
            {
                foreach (var pair in request.Data) PlayFabServer.Player.Data[pair.Key] = pair.Value;
                return new UpdateUserDataResult();
            }, resultCallback, errorCallback);
        }
    }
}

namespace PlayFab.ClientModels
{
    public class GetPlayerCombinedInfoRequestParams { public bool GetPlayerProfile; }
    public class LoginWithCustomIDRequest { public string CustomId; public bool CreateAccount; public GetPlayerCombinedInfoRequestParams InfoRequestParameters; }
    public class LoginWithEmailAddressRequest { public string Email, Password; }
    public class LoginResult { public string PlayFabId; }
    public class RegisterPlayFabUserRequest { public string DisplayName, Email, Password; public bool RequireBothUsernameAndEmail; }
    public class RegisterPlayFabUserResult { }
    public class SendAccountRecoveryEmailRequest { public string Email, TitleId; }
    public class SendAccountRecoveryEmailResult { }
    public class StatisticUpdate { public string StatisticName; public int Value; }
    public class UpdatePlayerStatisticsRequest { public List<StatisticUpdate> Statistics; }
    public class UpdatePlayerStatisticsResult { }
    public class GetLeaderboardRequest { public string StatisticName; public int StartPosition, MaxResultsCount; }
    public class PlayerLeaderboardEntry { public string PlayFabId, DisplayName; public int StatValue; }
    public class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }
    public class UpdateUserDataRequest { public Dictionary<string, string> Data; }
    public class UpdateUserDataResult { }
}
