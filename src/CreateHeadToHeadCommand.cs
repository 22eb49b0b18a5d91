/*
 * Builds the head-to-head section of the info popup from ExtendedMatchModel.HeadToHead. The
 * section is shown only when that list has entries, and the sport sprite is set either way. For
 * each past match a pooled item is taken, parented and reset under the head-to-head container, and
 * linked to both the popup scroll and the head-to-head scroll. It is then filled with the popup
 * match's home team id, the past match's date, teams, scores and shirts, and the sport name.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class CreateHeadToHeadCommand : Command
{
    #region Properties

    [Inject]
    public ExtendedMatchModel ExtendedMatchModel { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }
    
    [Inject(PoolConstants.POPUP_INFO_HEAD_TO_HEAD)]
    public strange.extensions.pool.api.IPool<GameObject> pool { get; set; }

    #endregion

    public override void Execute()
    {
        var stats = ExtendedMatchModel.HeadToHead;
        // An empty list hides the section and returns once the sport sprite is set, so no pooled
        // items are taken.
        bool state = stats.Count != 0;

        PopUpInfoModel.View.HeadToHeadSetActive(state);
        PopUpInfoModel.HeadToHeadView.SetSportTypeSprite(PopUpInfoModel.Match.MatchSport.SportName);
        if (state == false)
        {
            return;
        }

        foreach (StatsMatchModel statsMatchModel in stats)
        {
            var item = GetItemFromPool();

            item.SetScroll(PopUpInfoModel.View.InfoScroll, PopUpInfoModel.HeadToHeadView.HeadToHeadScroll);

            item.PopulateItemWithData(
                PopUpInfoModel.Match.HomeTeam.TeamId,
                statsMatchModel.DateOfMAtch,
                statsMatchModel.HomeTeam.TeamId,
                statsMatchModel.HomeScore,
                statsMatchModel.AwayScore,
                statsMatchModel.HomeTeam.TeamName,
                statsMatchModel.AwayTeam.TeamName,
                statsMatchModel.HomeTeam.HomeTeamShirt,
                statsMatchModel.AwayTeam.AwayTeamShirt,
                PopUpInfoModel.Match.MatchSport.SportName);
        }
    }

    private HeadToHeadItemView GetItemFromPool()
    {
        var tempGameObject = pool.GetInstance();

        // An instance that already has the view component is used as is; one without it gets the
        // component added and initialised below.
        HeadToHeadItemView component = tempGameObject.GetComponent<HeadToHeadItemView>();
        
        if (component == null)
        {
            component = tempGameObject.AddComponent<HeadToHeadItemView>();
            //You need to call it, because MB awake isn't launched when we add script to gameObject 
            component.Init();
        }

        var componentTransform = component.transform;
        // Assigning parent keeps the world transform, so local position, rotation and scale are
        // reset to place the item at the container's origin, whatever state it came from the pool
        // in.
        componentTransform.parent = PopUpInfoModel.HeadToHeadView.HeadToHeadContainer;
        componentTransform.localPosition = Vector3.zero;
        componentTransform.localRotation = Quaternion.identity;
        componentTransform.localScale = Vector3.one;
        // The item is activated only after it is parented and placed.
        tempGameObject.SetActive(true);

        return component;
    }
}
