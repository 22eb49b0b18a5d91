/*
 * Keeps a six-row local view of the periodic leaderboard around the current player, plus a
 * countdown to the period's expiry. StartSendingRequest asks ServerAzure for the status and
 * repeats about every 30 seconds. Replies passed to UpdateLeaderboardAfterRequest are parsed into
 * PlayerInfoModel and fed to UpdateLeaderboard, which cuts the list and restarts the countdown
 * when a new expiry arrives. The countdown emits the remaining time on TimerEvent once per second.
 * On expiry it clears both lists and requests the status again. CheckWin collects the bonus when
 * the player sorts first. All coroutines run on RoutineRunner.Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOC.Signal;
using Assets.Scripts.Models.Enum;
using Assets.Scripts.Net;
using UnityEngine;
using LitJson;
using strange.extensions.signal.impl;

namespace seldania.main.app
{
    public class PeriodicLeaderboardBonusController : MonoBehaviour
    {
        private const int coins = 2000;
        /// <summary>
        /// Window size: CutLeaderboard returns at most this many rows, the player's row included.
        /// </summary>
        private const int countOfLocalLeaderboard = 6;
        private Coroutine _countDownCoroutine;
        private Coroutine _requestCoroutine;
        private float _timerForNextRequest;
        private float _nextRequest;
        private const float DELAY_FOR_REQUEST = 30f;
        public const string timerEnded = "timerEnded";
        /// <summary>
        /// Each tick carries "HH:MM:SS" when at least an hour remains, otherwise "MM:SS".
        /// </summary>
        public Signal<string> TimerEvent = new Signal<string>();
        /// <summary>
        /// The list is null after StopUpdatingLeaderboard or an expired countdown; Reshuffle and
        /// the prepare dispatch skip a null list.
        /// </summary>
        public List<LeaderBoardItemModel> localLeaderboard = new List<LeaderBoardItemModel>();
        [Inject]
        public PlayerInfoModel PlayerInfoModel { get; set; }
        [Inject]
        public PlayerIdModel PlayerIdModel { get; set; }
        [Inject]
        public ServerAzure ServerAzure { get; set; }
        [Inject]
        public GetPlayerInfoRequest PlayerInfo { get; set; }
        [Inject]
        public TopMenuUpdatePlayerStatsSignal TopMenuUpdatePlayerStatsSignal { get; set; }
        [Inject]
        public DestroyVerticalLeaderBoardSignal DestroyLeaderBoardSignal { get; set; }
        [Inject]
        public PrepareVerticalLeaderBoardSignal PrepareVerticalLeaderBoard { get; set; }

        /// <summary>
        /// Stops both coroutines, drops the local list and forgets the expiry, so a later Reshuffle
        /// sees null and does nothing until new data arrives, and that data restarts the countdown.
        /// </summary>
        public void StopUpdatingLeaderboard()
        {
            if (_countDownCoroutine != null)
            {
                RoutineRunner.Instance.StopCoroutine(_countDownCoroutine);
            }
            if (_requestCoroutine != null)
            {
                RoutineRunner.Instance.StopCoroutine(_requestCoroutine);
            }
            if (localLeaderboard != null)
            {
                localLeaderboard = null;
            }
            this.PlayerInfoModel.PeriodicLeaderBoardExpiration = null;
        }

        public void StartSendingRequest()
        {
            // The request goes out immediately on every call; the coroutine below only schedules
            // the next call.
            this.ServerAzure.GetPeriodicLeaderBoardStatus(false);
            if (_requestCoroutine != null)
            {
                RoutineRunner.Instance.StopCoroutine(_requestCoroutine);
            }
            _requestCoroutine = RoutineRunner.Instance.StartCoroutine(RequestCoroutine());
        }

        IEnumerator RequestCoroutine()
        {
            _timerForNextRequest = 0;
            _nextRequest = DELAY_FOR_REQUEST;

            // Counts 30 one-second waits, then calls StartSendingRequest. That call sends again
            // and restarts this coroutine, which gives a poll about every 30 seconds.
            while (_timerForNextRequest < _nextRequest)
            {
                yield return new WaitForSeconds(1);
                _timerForNextRequest++;
            }

            if (_timerForNextRequest >= _nextRequest)
            {
                StartSendingRequest();
            }
        }

        //Работа с лидбордом
        public void UpdateLeaderboard(List<LeaderBoardItemModel> periodicLeaderBoard, string periodicLeaderBoardExpiration)
        {
            // A player who is not logged in to Facebook gets no local list and no countdown.
            if (!Facebook.Unity.FB.IsLoggedIn)
            {
                return;
            }

            localLeaderboard = CutLeaderboard(periodicLeaderBoard);
            var time = Convert.ToDateTime(periodicLeaderBoardExpiration);

            // The countdown restarts only for a new expiry string that still lies in the future.
            // The same string again, or a past time, leaves the running countdown alone.
            if (this.PlayerInfoModel.PeriodicLeaderBoardExpiration != periodicLeaderBoardExpiration && IsEnoughTime(time))
            {
                this.PlayerInfoModel.PeriodicLeaderBoardExpiration = periodicLeaderBoardExpiration;
                if (_countDownCoroutine != null)
                {
                    RoutineRunner.Instance.StopCoroutine(_countDownCoroutine);
                }
                StartCountDownTimer(time);
            }

            // The view is rebuilt only once a countdown has been started at least once and a local
            // list exists.
            if (_countDownCoroutine != null && localLeaderboard != null)
            {
                PrepareVerticalLeaderBoard.Dispatch();
            }
        }

        public void Reshuffle()
        {
            if (localLeaderboard != null && localLeaderboard.Count > 1)
            {
                // Range(1, Count) on ints excludes index 0 and Count, so the first row never
                // moves; a list of one row has nothing to swap.
                int firstNum = UnityEngine.Random.Range(1, localLeaderboard.Count);
                int secondNum = UnityEngine.Random.Range(1, localLeaderboard.Count);
                var temp = localLeaderboard[firstNum];
                localLeaderboard[firstNum] = localLeaderboard[secondNum];
                localLeaderboard[secondNum] = temp;
                // Positions are swapped back after the rows, so each slot keeps its rank. Example:
                // with Position 3 at index 2 and Position 5 at index 4, the two players trade
                // slots, but index 2 still shows 3.
                int tempPose = localLeaderboard[firstNum].Position;
                localLeaderboard[firstNum].Position = localLeaderboard[secondNum].Position;
                localLeaderboard[secondNum].Position = tempPose;
                PrepareVerticalLeaderBoard.Dispatch();
            }
        }

        public void UpdateLeaderboardAfterRequest(object data)
        {
            string periodicLeaderBoardExpiration = ParseDataFromRequest(data);

            // An empty or missing item list leaves the local view and the countdown as they were,
            // even though the parse above has already written the model.
            if (PlayerInfoModel.PeriodicLeaderBoard != null && PlayerInfoModel.PeriodicLeaderBoard.Count > 0)
            {
                UpdateLeaderboard(PlayerInfoModel.PeriodicLeaderBoard, periodicLeaderBoardExpiration);
            }
        }

        private string ParseDataFromRequest(object data)
        {
            // Round-trips the untyped reply through a JSON string to map it onto
            // LeaderBoardStatus.
            var json = JsonMapper.ToJson(data);
            LeaderBoardStatus dataFromRequest = JsonMapper.ToObject<LeaderBoardStatus>(json);
            PlayerInfoModel.Performance.PeriodicLeaderBoardPosition = dataFromRequest.LeaderBoardPosition;
            PlayerInfoModel.PeriodicLeaderBoard = dataFromRequest.LeaderBoardItems;
            
            return dataFromRequest.PeriodicLeaderBoardExpiration;
        }

        private List<LeaderBoardItemModel> CutLeaderboard(List<LeaderBoardItemModel> leaderboard)
        {
            var _leaderboard = new List<LeaderBoardItemModel>(leaderboard);
            var userLeaderboardItem = CreateUserLeaderBoardItem();
            _leaderboard = this.PutUserToCorrectPosition(userLeaderboardItem, _leaderboard);

            // Six or fewer rows, the player included, are returned whole.
            if (_leaderboard.Count <= countOfLocalLeaderboard)
            {
                return _leaderboard;
            }

            // Grows a window outward from the player, taking one row above and then one below per
            // step, until five more rows are taken. start moves up by one for each row taken
            // above, and when one side runs out the other supplies the rest. With ten rows, a
            // player at index 4 gives rows 1–6, at index 0 gives rows 0–5, and at index 9 gives
            // rows 4–9.
            int showAmmount = countOfLocalLeaderboard - 1;
            int start = 0;
            int end = _leaderboard.Count;
            int userItemIndex = _leaderboard.IndexOf(userLeaderboardItem);
            end = userItemIndex;
            start = userItemIndex;

            int i = userItemIndex;
            int x = 1;

            while (showAmmount > 0)
            {
                if ((i - x) >= 0)
                {
                    showAmmount--;
                    start--;
                }

                if ((i + x) < _leaderboard.Count && showAmmount > 0)
                {
                    showAmmount--;
                    end++;
                }

                x++;
            }

            return _leaderboard.GetRange(start, countOfLocalLeaderboard);
        }

        private List<LeaderBoardItemModel> PutUserToCorrectPosition(LeaderBoardItemModel userLeaderBoardItem, List<LeaderBoardItemModel> LeaderBoard)
        {
            var _leaderBoard = new List<LeaderBoardItemModel>(LeaderBoard);
            // Any server row with the player's id is dropped, so the freshly built item is the
            // only one for them.
            _leaderBoard.RemoveAll((LeaderBoardItemModel item) => { return item.PlayerId.Equals(userLeaderBoardItem.PlayerId); });
            _leaderBoard.Insert(0, userLeaderBoardItem);

            // OrderBy is stable, so when Positions tie, the player's item, inserted first, sorts
            // ahead of the others.
            return _leaderBoard.OrderBy(l => l.Position).ToList();
        }

        private LeaderBoardItemModel CreateUserLeaderBoardItem()
        {
            return new LeaderBoardItemModel()
            {
                Perf = PlayerInfoModel.Performance,
                PlayerId = global::PlayerIdModel.GetPlayerId(),
                PlayerName = PlayerInfoModel.PlayerLabel,
                Position = PlayerInfoModel.Performance.PeriodicLeaderBoardPosition,
            };
        }

        private void StartCountDownTimer(DateTime endTime)
        {
            _countDownCoroutine = RoutineRunner.Instance.StartCoroutine(StartCountDownCoroutine(endTime));
        }

        private IEnumerator StartCountDownCoroutine(DateTime endTime)
        {
            // The remaining time is read from the clock once. After that it is reduced by one
            // second per tick rather than read again.
            TimeSpan spanToEnd = endTime - DateTime.UtcNow;
            bool timeIsOver = spanToEnd <= TimeSpan.Zero;
            string _timer = string.Empty;

            while (!timeIsOver)
            {
                // Whole days fold into the hour field: 1 day 2 h 3 min 4 s shows "26:03:04", and
                // 45 min 9 s shows "45:09".
                var daysInHours = 24 * spanToEnd.Days + spanToEnd.Hours;
                if (daysInHours > 0)
                {
                    _timer = $"{daysInHours.ToString("00")}:{spanToEnd.Minutes.ToString("00")}:{spanToEnd.Seconds.ToString("00")}";
                }
                else
                {
                    _timer = $"{spanToEnd.Minutes.ToString("00")}:{spanToEnd.Seconds.ToString("00")}";
                }
                TimerEvent.Dispatch(_timer);
                spanToEnd = spanToEnd.Subtract(TimeSpan.FromSeconds(1));
                // The test is strictly below zero, so a span that reaches exactly zero still gets
                // one "00:00" tick.
                timeIsOver = spanToEnd < TimeSpan.Zero;
                yield return new WaitForSeconds(1);
            }

            _timer = timerEnded;
            TimerEvent.Dispatch(_timer);
            // Both the model list and the local list are cleared, so Reshuffle does nothing until
            // new data arrives.
            this.PlayerInfoModel.PeriodicLeaderBoard = localLeaderboard = null;
            TournamentEnded();
        }

        private void TournamentEnded()
        {
            // Passes true, where the routine poll in StartSendingRequest passes false.
            this.ServerAzure.GetPeriodicLeaderBoardStatus(true);
        }

        public void CheckWin(object data)
        {
            ParseDataFromRequest(data);

            if (this.PlayerInfoModel.PeriodicLeaderBoard == null)
            {
                return;
            }

            var leaderboard = CutLeaderboard(this.PlayerInfoModel.PeriodicLeaderBoard);

            // Index 0 of the cut window is the player only when the player sorts first in the
            // whole list, because any row above them is pulled into the window first. Only in that
            // case is the bonus collected.
            if (global::PlayerIdModel.AreYouCurrentPlayer(leaderboard[0].PlayerId))
            {
                WinCoins();
            }
        }

        public GetPlayerInfoRequest CreatePlayerInfoRequest()
        {
            return new GetPlayerInfoRequest
            {
                PlayerId = global::PlayerIdModel.GetPlayerId(),
                DeviceId = global::PlayerIdModel.GetPlayerDeviceId(),
                deviceModel = SystemInfo.deviceModel,
                deviceName = SystemInfo.deviceName,
                deviceType = SystemInfo.deviceType.ToString(),
                operatingSystem = SystemInfo.operatingSystem,
                processorCount = SystemInfo.processorCount,
                processorType = SystemInfo.processorType,
                systemMemorySize = SystemInfo.systemMemorySize,
                FacebookId = PlayerInfo.FacebookId,
                FacebookToken = PlayerInfo.FacebookToken,
                FacebookFirstName = PlayerInfo.FacebookFirstName,
                FacebookLastName = PlayerInfo.FacebookLastName,
                FacebookProfilePic = PlayerInfo.FacebookProfilePic,
                FacebookBirthday = PlayerInfo.FacebookBirthday,
                LoginEmail = PlayerInfo.LoginEmail,
                MLocation = PlayerInfo.MLocation,
                Gender = PlayerInfo.Gender,
                FacebookLocation = PlayerInfo.FacebookLocation,
                PhoneNumber = PlayerInfo.PhoneNumber,
                AAID = PlayerInfo.AAID,
                IDFA = PlayerInfo.IDFA,
            };
        }

        public bool IsEnoughTime(DateTime endTime)
        {
            var spanToEnd = endTime - DateTime.UtcNow;
            return spanToEnd > TimeSpan.Zero;
        }

        private void WinCoins()
        {
            this.ServerAzure.CollectBonus(BonusTypeEnum.LeaderBoard);
        }
    }
}
