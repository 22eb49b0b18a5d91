/*
 * Tracks notification GameObjects in insertion order and hides the oldest once the count reaches
 * the limit. It also carries the data fields and grid references for a single notification.
 */
using Assets.Scripts.Providers.ImageProvider;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopUpNotificationModel
{
    private const int MAX_COUNT_ITEM = 5;

    private List<GameObject> _listNotifications = new List<GameObject>();
    public List<GameObject> ListNotifications
    { get { return _listNotifications; } }

    public string RoomId { get; set; }
    public string InviterName {get;set;}
    public string InviterImage { get; set; }
    public string HomeTeam { get; set; }
    public string AwayTeam { get; set; }
    public bool IsWin { get; set; }
    public string SportName { get; set; }
    public string MatchId { get; set; }
    public string Message { get; set; }

	public Transform PopupNotifications { get; set; }
	public UIGrid GridNotifications { get; set; }

    public void AddNotification(GameObject notification)
    {
        // Once five or more notifications are tracked, the oldest entry is asked to hide through
        // whichever invite or bet-out mediator it carries. It is not removed here, and the new
        // object is appended either way, so the list shrinks only through ClearNotification or
        // ClearAllNotification.
        if (_listNotifications != null && _listNotifications.Count >= MAX_COUNT_ITEM)
        {
            GameObject first = _listNotifications.First();
            var inviteN = first.GetComponent<InviteNotificationMediator>();
            var betoutN = first.GetComponent<BetoutNotificationMediator>();

            if(inviteN != null)
            {
                inviteN.HideInviteNotification();                
            }
            else if(betoutN != null)
            {
                betoutN.HideBetoutNotification();
            }
        }

        _listNotifications.Add(notification);
    }

    public void ClearNotification(GameObject notification)
    {
        // Remove drops the first matching reference and does nothing if it is absent.
        _listNotifications.Remove(notification);
    }

    public void ClearAllNotification()
    {
        _listNotifications.Clear();
    }

}
