/*
 * Lets a notification item be swiped sideways using NGUI drag events. The item follows the finger
 * horizontally and is sent HideItemNotification once it is more than _deltaWidth from the centre.
 * On release it springs back to x = 0.
 */
using UnityEngine;

public class SwipeNotificationController : MonoBehaviour
{
	
	private Transform _transform;
	private GameObject go;
	
	public float _deltaSwipe = 1f;
	public int _deltaWidth = 300;
	
	private Vector2 lastTouchPos = Vector2.zero;
	
	void OnEnable()
	{
		_transform = transform;	
		go = gameObject;
	}
	
	void OnDragStart()
	{
		lastTouchPos = _transform.InverseTransformPoint(UICamera.lastHit.point);
	}
	
	void OnDrag(Vector2 delta)
	{
		
		Vector2 touchPos = _transform.InverseTransformPoint(UICamera.lastHit.point);
		
		float deltaX = lastTouchPos.x - touchPos.x;
		
		// Smaller moves leave lastTouchPos unchanged, so they add up until their total reaches
		// _deltaSwipe.
		if ( Mathf.Abs(deltaX) >= _deltaSwipe)
		{
			
			_transform.localPosition += new Vector3(-deltaX, 0, 0);
			
			if ( Mathf.Abs(_transform.localPosition.x) > _deltaWidth)
			{
				go.SendMessage("HideItemNotification");
				
			}
			
			lastTouchPos = touchPos;
		}
		
	}
	
	void OnDragEnd()
	{
		SpringPosition.Begin(go, new Vector3(0, _transform.localPosition.y, _transform.localPosition.z) , 10);
	}
}
