/*
 * Turns a server room list into the multiplayer room list. It parses the payload into
 * FilterModel.CurrentRooms, then for each league adds a pooled header followed by that league's
 * pooled room items under the room list container. When a load returns no rooms during multiplayer
 * entry, each run moves one step through a fallback sequence of filter and room type changes. Each
 * step calls ChangeRoomTypeAndLoadRooms and advances LoadRoomsFromVariable. Once rooms are found
 * or the sequence ends, it clicks the matching buttons programmatically, clears the sequence
 * state, repositions the list and hides both loaders.
 */
using System;
using Assets.Scripts.IOC.Signal;
using UnityEngine;
using System.Collections.Generic;
using Random = System.Random;
using Strategies.ClientCommunication;
using System.Linq;
using LitJson;
using strange.extensions.command.impl;
using strange.extensions.pool.api;

public class MPFilterCreateRoomsCommand : Command
{
    [Inject]
    public object DataParameter { get; set; }

    [Inject(PoolConstants.MP_ROOM_ITEM)]
    public IPool<GameObject> RoomItemPool { get; set; }

    [Inject(PoolConstants.MP_ROOM_ITEM_LEAGUE_HEADER)]
    public IPool<GameObject> RoomItemLeagueHeaderPool { get; set; }

    [Inject]
    public MPFilterModel FilterModel { get; set; }

    [Inject]
    public GameInfoModel GameInfoModel { get; set; }

    [Inject]
    public MPRoomListRepositionItemsSignal RepositionRoomItemsSignal { get; set; }

    [Inject]
    public MPRoomListOnClickRoomTypeButtonProgrammaticallySignal OnClickRoomTypeButtonProgrammaticallySignal { get; set; }

    [Inject]
    public MPFilterClickOnAllProgrammaticallySignal FilterClickOnAllProgrammaticallySignal { get; set; }

    [Inject]
    public HideUILoaderSignal HideUiLoaderSignal { get; set; }

    [Inject]
    public SetMatchTimerCommandSignal SetMatchTimerSignal { get; set; }


    public override void Execute()
    {
        ParseRoomsJson();
        CreateRooms();

        // Any room ends the search. On an empty result, the state walks FromEnterMp,
        // FromEnterMpAfterPrivateLive, FromEnterMpAfterPublicAll, FromEnterMpAfterPrivateAll,
        // None, requesting private, then public all, then private all, then public live. An empty
        // result with None or any other state just ends loading.
        if (FilterModel.CurrentRooms.Count > 0)
            EndOfLoadingRooms();
        else if (FilterModel.LoadRoomsFromVariable == MPFilterModel.LoadRoomsFrom.FromEnterMp)
        {
            FilterModel.ChangeRoomTypeAndLoadRooms(RoomTypeEnum.Private);
            // The new value records which query was just requested, so the next result is handled
            // as the answer to that query.
            FilterModel.LoadRoomsFromVariable = MPFilterModel.LoadRoomsFrom.FromEnterMpAfterPrivateLive;
        }
        else if (FilterModel.LoadRoomsFromVariable == MPFilterModel.LoadRoomsFrom.FromEnterMpAfterPrivateLive)
        {
            // Both filter flags and both filter kinds are set to all before public rooms are
            // requested.
            FilterModel.ActiveMoreFilter = false;
            FilterModel.ActiveAllFilter = true;
            FilterModel.ChangeMatchStatusFilter(GetMatchesByFilterMatchStatusEnum.All);
            FilterModel.ChangeMatchRequestType(GetMatchesByFilterType.All);
            FilterModel.ChangeRoomTypeAndLoadRooms(RoomTypeEnum.Public);
            FilterModel.LoadRoomsFromVariable = MPFilterModel.LoadRoomsFrom.FromEnterMpAfterPublicAll;
        }
        else if (FilterModel.LoadRoomsFromVariable == MPFilterModel.LoadRoomsFrom.FromEnterMpAfterPublicAll)
        {
            FilterModel.ChangeRoomTypeAndLoadRooms(RoomTypeEnum.Private);
            FilterModel.LoadRoomsFromVariable = MPFilterModel.LoadRoomsFrom.FromEnterMpAfterPrivateAll;
        }
        else if (FilterModel.LoadRoomsFromVariable == MPFilterModel.LoadRoomsFrom.FromEnterMpAfterPrivateAll)
        {
            // This is the last fallback: public live rooms with both filter flags off. The state
            // returns to None, so an empty answer to it ends loading with no rooms.
            FilterModel.ActiveMoreFilter = false;
            FilterModel.ActiveAllFilter = false;
            FilterModel.ChangeMatchStatusFilter(GetMatchesByFilterMatchStatusEnum.Live);
            FilterModel.ChangeRoomTypeAndLoadRooms(RoomTypeEnum.Public);
            FilterModel.LoadRoomsFromVariable = MPFilterModel.LoadRoomsFrom.None;
        }
        else
            EndOfLoadingRooms();
    }

    private void EndOfLoadingRooms()
    {
        // Presses the room type button, and for the all queries the All filter, that match the
        // query which produced rooms. For FromEnterMp and None no button is pressed.
        if(FilterModel.LoadRoomsFromVariable == MPFilterModel.LoadRoomsFrom.FromEnterMpAfterPrivateLive)
            OnClickRoomTypeButtonProgrammaticallySignal.Dispatch(RoomTypeEnum.Private);
        else if (FilterModel.LoadRoomsFromVariable == MPFilterModel.LoadRoomsFrom.FromEnterMpAfterPublicAll)
        {
            FilterClickOnAllProgrammaticallySignal.Dispatch();
            OnClickRoomTypeButtonProgrammaticallySignal.Dispatch(RoomTypeEnum.Public);
        }
        else if (FilterModel.LoadRoomsFromVariable == MPFilterModel.LoadRoomsFrom.FromEnterMpAfterPrivateAll)
        {
            FilterClickOnAllProgrammaticallySignal.Dispatch();
            OnClickRoomTypeButtonProgrammaticallySignal.Dispatch(RoomTypeEnum.Private);
        }
        
        // Cleared here so a later load outside the entry sequence goes straight to
        // EndOfLoadingRooms when empty.
        FilterModel.LoadRoomsFromVariable = MPFilterModel.LoadRoomsFrom.None;
        RepositionRoomListContainer();
        HideLoader();
    }

    private void HideLoader()
    {
        FilterModel.RoomList.ShowLoader(false);
        HideUiLoaderSignal.Dispatch();
    }

    private void ParseRoomsJson()
    {
        string miniJson = JsonMapper.ToJson(DataParameter);
        // CurrentRooms is replaced as a whole on every run, before CreateRooms reads leagues and
        // rooms through FilterModel.
        FilterModel.CurrentRooms = JsonMapper.ToObject<List<MultiplayerRoomModel>>(miniJson);
    }

    private void CreateRooms()
    {
        // Each league adds its header first and then its rooms, so every header's rooms follow it
        // among the container's children.
        var leagues = FilterModel.GetAllLeaguesInSport();
        foreach (var league in leagues)
        {
            CreateLeagueHeader(league);
            CreateRoomItems(league);
        }
    }

    private void CreateLeagueHeader(string leagueName)
    {
        GameObject headerItem = GetItemFromPool(RoomItemLeagueHeaderPool);
        MPRoomItemLeagueHeaderView roomHeaderView = headerItem.GetComponent<MPRoomItemLeagueHeaderView>();
        // If the pooled object has no header view component, one is added before use; room items
        // below are handled the same way.
        if (roomHeaderView == null)
            roomHeaderView = headerItem.AddComponent<MPRoomItemLeagueHeaderView>();

        roomHeaderView.SetLeagueHeaderName(leagueName);
    }

    private void CreateRoomItems(string leagueName)
    {
        List<MultiplayerRoomModel> roomsInActiveLeague = FilterModel.RoomsInActiveLeague(leagueName);

            // Live rooms sort ahead of all others because true orders above false in a descending
            // sort; then by date.
            roomsInActiveLeague = roomsInActiveLeague.OrderByDescending(match => match.RoomMatch.Status == MatchStatusEnum.Live).ThenBy(m => m.RoomMatch.MatchDate).ToList();

        foreach (MultiplayerRoomModel roomModel in roomsInActiveLeague)
        {
            GameObject item = GetItemFromPool(RoomItemPool);
            MPRoomItemView roomItemView = item.GetComponent<MPRoomItemView>();

            if (roomItemView == null)
                roomItemView = item.AddComponent<MPRoomItemView>();

            // Country ids for both teams come from the static ApplicationModel lookup and are
            // passed to the view together with the room.
            int countryHomeIdReceived = ApplicationModel.GetTeamCountryId(roomModel.RoomMatch.HomeTeam);
            int countryAwayIdReceived = ApplicationModel.GetTeamCountryId(roomModel.RoomMatch.AwayTeam);
            roomItemView.FillItemWithData(roomModel, countryHomeIdReceived, countryAwayIdReceived);
            roomItemView.SetStakeImage(DefineStakeType(roomModel.RoomStake));
            // The second argument is a name built from the sport id; for example, SportId 3 gives
            // "sportType_3".
            roomItemView.SetSportImages(roomModel.RoomMatch.MatchSport.SportName, "sportType_" + roomModel.RoomMatch.MatchSport.SportId);
            // Timer setup is dispatched as a signal carrying the item's own timer and the room's
            // match.
            SetMatchTimerSignal.Dispatch(roomItemView.timer, roomModel.RoomMatch);
            roomItemView.SetActiveCheckMatch(roomModel.JoinedSide());

            roomItemView.matchModel = roomModel.RoomMatch;
            roomItemView.InternalUpdateScoreSignal.Dispatch(roomModel.RoomMatch);
        }
    }

    /// <summary>
    /// Compares the stake for exact equality with the five configured amounts, from bronze to
    /// diamond. Any other amount gives None. If two tiers share an amount, the earlier tier in this
    /// order wins.
    /// </summary>
    private RoomStakeTypeEnum DefineStakeType(int stake)
    {
        if (stake == GameInfoModel.BronzeMultiplayerCoins) return RoomStakeTypeEnum.Bronze;
        if (stake == GameInfoModel.SilverMultiplayerCoins) return RoomStakeTypeEnum.Silver;
        if (stake == GameInfoModel.GoldMultiplayerCoins) return RoomStakeTypeEnum.Gold;
        if (stake == GameInfoModel.PlatinumMultiplayerCoins) return RoomStakeTypeEnum.Platinum;
        if (stake == GameInfoModel.DiamondMultiplayerCoins) return RoomStakeTypeEnum.Diamond;
        return RoomStakeTypeEnum.None;
    }

    private GameObject GetItemFromPool(IPool<GameObject> poolType)
    {
        var itemFromPool = poolType.GetInstance();
        var transform = itemFromPool.transform;
        // The parent is set first, then the local transform is reset, so each item starts at the
        // container's origin with unit scale.
        transform.parent = FilterModel.RoomListContainer.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;

        itemFromPool.SetActive(true);
        return itemFromPool;
    }

    private void RepositionRoomListContainer()
    {
        RepositionRoomItemsSignal.Dispatch();
    }
}
