using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// Fired to prepare vertical leader board table header
    /// </summary>
    public class PrepareVerticalLeaderBoardSignal : strange.extensions.signal.impl.Signal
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
    public class VerticalLeaderBoardCreatedSignal : strange.extensions.signal.impl.Signal
    {
    }

    /// <summary>
    /// Fired when destroy vertical leader board
    /// </summary>
    public class DestroyVerticalLeaderBoardSignal : strange.extensions.signal.impl.Signal
    {
    }
}
