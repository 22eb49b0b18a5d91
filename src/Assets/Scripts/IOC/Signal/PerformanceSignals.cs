using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fired when we need to open performance windows.
    /// </summary>
    public class OpenPerformanceMenuSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when one of leader boards item was clicked.
    /// </summary>
    public class LeaderBoardItemClickedSignal : strange.extensions.signal.impl.Signal<string>
    {

    }


    /// <summary>
    /// This signal fired then one of leader boards item was clicked.
    /// </summary>
    public class ShowSportPerformanceSignal : strange.extensions.signal.impl.Signal<string>
    {

    }


    /// <summary>
    /// This signal fired then we need to create leader board and add item in to donut board.
    /// </summary>
    public class CreateLeaderBoardSignal : strange.extensions.signal.impl.Signal<GameObject>
    {

    }

    /// <summary>
    /// This signal fired then leader board created.
    /// </summary>
    public class LeaderBoardCreatedSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired then we need to destroy all leader board views and clear leader boards list.
    /// </summary>
    public class DestroyLeaderBoardSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired then reatings  from server is empty.
    /// </summary>
    public class NoLeaderBoardSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to prepare leader board container
    /// </summary>
    public class PrepareLeaderBoardContainerSignal : strange.extensions.signal.impl.Signal
    {

    }
}
