/*
 * Watches touches each frame and raises the static SwipeDetectEvent with 1 for a right swipe or -1
 * for a left one. A touch counts when it ends less than MAX_SWIPE_TIME seconds after it began and
 * more than MIN_SWIPE_DISTANCE pixels from where it began. The start time and position are single
 * fields, so with several fingers the latest Began overwrites them. DontTrackSwipe and TrackSwipe
 * switch the check off and on.
 */
using UnityEngine;

public class SwipeDetector : MonoBehaviour 
{
	public const float MIN_SWIPE_DISTANCE = 150f;
	public const float MAX_SWIPE_TIME = 0.3f; 
	private Vector2 _fingerStartPos = Vector2.zero;
	private float _fingerStartTime;
	private bool _isSwipe;
	private bool _trackSwipe = true;
	
	public delegate void SwipeDetect(int direction);
	public static event SwipeDetect SwipeDetectEvent;

	public void DontTrackSwipe()
	{
		_trackSwipe = false;
	}

	public void TrackSwipe()
	{
		_trackSwipe = true;
	}
	
	private void Update() 
	{
		if (!_trackSwipe)
		{
			return;
		}

		if (Input.touchCount > 0) 
		{
			foreach (var touch in Input.touches) 
			{
				switch (touch.phase) 
				{
				case TouchPhase.Began :
					_isSwipe = true;
					_fingerStartTime = Time.time;
					_fingerStartPos = touch.position;
					break;
				case TouchPhase.Canceled :
					_isSwipe = false;
					break;
				case TouchPhase.Ended :
					float gestureTime = Time.time - _fingerStartTime;
					float gestureDist = (touch.position - _fingerStartPos).magnitude;
					
					if (_isSwipe && gestureTime < MAX_SWIPE_TIME && gestureDist > MIN_SWIPE_DISTANCE) 
					{
						Vector2 direction = touch.position - _fingerStartPos;
						Vector2 swipeType = Vector2.zero;
						
						// The larger axis wins: a move from (100,200) to (400,250) in 0.2 s covers
						// about 304 pixels, and because 300 > 50 it is a right swipe. Swipes that
						// are mostly vertical raise no event.
						if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) 
						{
							swipeType = Vector2.right * Mathf.Sign(direction.x);
						} 
						else 
						{
							swipeType = Vector2.up * Mathf.Sign(direction.y);
						}

						if (swipeType.x != 0.0f) 
						{
							if (swipeType.x > 0.0f) 
							{
								if (SwipeDetectEvent != null)
								{
									SwipeDetectEvent(1);
								}
							}
							else
							{
								if (SwipeDetectEvent != null)
								{
                                    SwipeDetectEvent(-1);
								}
							}
						}
					}
					
					break;
				}	
			}
		}
	}
}
