using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// Fired to prepare vertical leader board table header
    /// </summary>
    public class PrepareVerticalLeaderBoardSignal : Signal
    {
    }

    /// <summary>
    /// Fired when create vertical leader board
    /// </summary>
    public class CreateVerticalLeaderBoardSignal : Signal<GameObject, List<LeaderBoardItemModel>>
    {
    }

    /// <summary>
    /// Fired when vertical leader board created
    /// </summary>
    public class VerticalLeaderBoardCreatedSignal : Signal
    {
    }

    /// <summary>
    /// Fired when destroy vertical leader board
    /// </summary>
    public class DestroyVerticalLeaderBoardSignal : Signal
    {
    }
}
