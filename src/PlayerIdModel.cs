/*
 * Reads and writes the registration id in PlayerPrefsJSON and exposes the device identifier; every
 * member except DeletePlayerId is static.
 */
using System;
using strange.extensions.injector.impl;
using UnityEngine;
using LitJson;

public class PlayerIdModel
{
    [Inject]
    public FTUEModel FTUEModel { get; set; }

    public static string GetPlayerId()
    {
        return PlayerPrefsJSON.GetString("registration_id", string.Empty);
    }

    public static void SetPlayerId(string playerId)
    {
        PlayerPrefsJSON.SetString("registration_id", playerId, false);
        PlayerPrefsJSON.Save();
    }

    public void DeletePlayerId()
    {
        // Both FTUE flags are read before DeleteAll wipes every stored key, then written back.
        // Those two settings survive, while the registration id and everything else is removed.
        var isShowFtue = this.FTUEModel.GetIsShowFTUE();
        var isFTUEVirulTutorialShown = this.FTUEModel.VirtualTutorialShown();

        PlayerPrefsJSON.DeleteAll();

        this.FTUEModel.SetIsShowFtue(isShowFtue);
        this.FTUEModel.SetVirtualTutorialShown(isFTUEVirulTutorialShown);
    }

    public static bool AreYouCurrentPlayer(string playerId)
    {
        return GetPlayerId().Equals(playerId);
    }

    public static string GetPlayerDeviceId()
    {
      return SystemInfo.deviceUniqueIdentifier;
    }
}
