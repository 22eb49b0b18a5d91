/*
 * Builds the multiplayer scene from server filter data. It parses the first element of the payload
 * into sport filters, shows the scene, dispatches the public room type button click and hides the
 * loader. If no filters were found, it logs an analytics event carrying the raw data, hides
 * multiplayer again and shows a cannot-display message. Otherwise it dispatches the signal that
 * builds the sport filter menu.
 */
using System.Collections.Generic;
using Assets.Scripts.IOC.Signal;
using LitJson;
using UnityEngine;
using strange.extensions.command.impl;

public class LoadSceneMultiplayerCommand : Command
{
    /// <summary>
    /// Set by ParseFiltersData when the payload has no filters; Execute reads it after the scene is
    /// shown.
    /// </summary>
    private bool failParsing;
    private string receivedData;

	[ Inject ]
	public object DataParameter { get; set; }

    [Inject]
    public MPFilterModel FilterModel { get; set; }

    [Inject]
    public HideUILoaderSignal HideUILoaderSignal { get; set; }

    [Inject]
    public MPFilterCreateSportCommandSignal MPFilterCreateSportSignal { get; set; }

    [Inject]
    public MPRoomListOnClickPublicRoomTypeButtonSignal OnClickPublicRoomTypeButtonSignal { get; set; }

    [Inject]
    public ShowSceneMultiplayerSignal ShowSceneMultiplayerSignal { get; set; }

    [Inject]
    public HideMultiplayerSignal HideMultiplayerSignal { get; set; }

    [Inject]
    public ShowUIMessageSignal ShowUIMessageSignal { get; set; }

    [Inject]
    public SendUnityAnalyticsEventSignal SendUnityAnalyticsEventSignal { get; set; }


	public override void Execute()
	{
        ParseFiltersData();
        ShowMultiplayerScene();
        SetDefaultRoomTypeButtonsState();
        HideUiLoader();

        // The scene is shown and the loader hidden before this check, so on failure multiplayer
        // has to be hidden again.
        if (failParsing)
        {
            SendUnityAnalyticsEventSignal.Dispatch(true, "ooops_cant_display_matches", new Dictionary<string, string>() { { "received_data", receivedData } });

            HideMultiplayerSignal.Dispatch();
            ShowUIMessageSignal.Dispatch(Localization.Get("PopUp_General_CannotDisplayMatches"), UILockerState.Informative);
        }
        else
            CreateFilterMenu();
	}

    private void ParseFiltersData()
    {
        string miniJson = JsonMapper.ToJson(DataParameter);
        JsonData jsonData = JsonMapper.ToObject(miniJson);

        // Only jsonData[0] is read, and an empty array there counts as a failure. Each element
        // becomes one FilterSportModel, and its sport is added to AllSports in the same order. On
        // failure AllFilters and AllSports keep their earlier values.
        if (jsonData[0].Count > 0)
        {
            List<FilterSportModel> filters = new List<FilterSportModel>();
            List<SportModel> sports = new List<SportModel>();
            for (int i = 0; i < jsonData[0].Count; ++i)
            {
                JsonData fileterData = jsonData[0][i];
                FilterSportModel filter = JsonMapper.ToObject<FilterSportModel>(fileterData.ToJson());
                filters.Add(filter);
                sports.Add(filter.FilterSportType);
            }

            FilterModel.AllFilters = filters;
            FilterModel.AllSports = sports;
        }
        else
        {
            failParsing = true;
            // The raw JSON is kept so the analytics event can report what was received.
            receivedData = miniJson;
        }
    }

    private void ShowMultiplayerScene()
    {
        ShowSceneMultiplayerSignal.Dispatch();
    }

    private void SetDefaultRoomTypeButtonsState()
    {
        OnClickPublicRoomTypeButtonSignal.Dispatch();
    }

    private void CreateFilterMenu()
    {
        MPFilterCreateSportSignal.Dispatch();
    }

    private void HideUiLoader()
    {
        HideUILoaderSignal.Dispatch();
    }
}
