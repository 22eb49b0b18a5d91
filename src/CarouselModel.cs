/*
 * Tracks the carousel's screens and which one is centered. AddScreen appends to Screens and to a
 * private list of their GameObjects in the same order, so an index in one list matches the other.
 * ChangeDragDropContainer records the centered GameObject, and the active-screen properties map it
 * back to that shared index.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CarouselModel
{
    List<GameObject> _screensGameObject = new List<GameObject>();
    GameObject _activeDragDropContainer;

    public List<CarouselScreenView> Screens = new List<CarouselScreenView>();
    public bool IsActive { get; set; }
    public LuckyAnimationView AnimationView { get; set; }
    public MatchTypeEnum CarouselType { get; set; }

    public bool IsLuckyBetOn
    {
        get
        {
            if (PlayerPrefsJSON.HasKey("IsLuckyBetOn"))
            {
                return true;
            }
            return false;
        }
        set
        {
            // False deletes the key, because only its presence is read.
            if (value == true)
            {
                PlayerPrefsJSON.SetInt("IsLuckyBetOn", 1, true);
            }
            else
            {
                PlayerPrefsJSON.DeleteKey("IsLuckyBetOn");
            }
        }
    }

    public int ActiveScreenNumber
    {
        get
        {
            // 1-based. Gives 0 when nothing is centered yet or the object is not a registered
            // screen.
            return _screensGameObject.IndexOf(_activeDragDropContainer) + 1;
        }
    }

    public GameObject ActiveDragDropContainer
    {
        get
        {
            return _activeDragDropContainer;
        }
    }

    public List<ContainerView> ContainersList
    {
        get
        {
            // First throws if the active container is not a registered screen, including before
            // ChangeDragDropContainer has been called. The index then selects the matching view.
            var contObj = _screensGameObject.First(s => s == _activeDragDropContainer);
            int number = _screensGameObject.IndexOf(contObj);
            return Screens[number].Containers;
        }
    }

    public GreenButtonMediator GetActiveGreenButton
    {
        get
        {
            // Same lookup as ContainersList, with the same failure when nothing registered is
            // centered.
            var contObj = _screensGameObject.First(s => s == _activeDragDropContainer);
            int number = _screensGameObject.IndexOf(contObj);
            return Screens[number].GetComponentInChildren<GreenButtonMediator>();
        }
    }

    internal void AddScreen(CarouselScreenView view)
    {
        Screens.Add(view);
        _screensGameObject.Add(view.gameObject);
    }

    public void ChangeDragDropContainer(GameObject centeredObject)
    {
        _activeDragDropContainer = centeredObject;
    }
}
