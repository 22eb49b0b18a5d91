/*
 * Draws a row of page markers plus one movable marker as children of this object, spaced
 * SliderStep apart and centred on zero. With SelfInit, Start reads the pages from a sibling grid,
 * builds the row, and moves the marker whenever the grid's UICenterOnChild reports a newly centred
 * page. Init must run before MoveToPosition, since Init creates the marker.
 */
using UnityEngine;
using System.Collections.Generic;

public class SliderBar : MonoBehaviour 
{
	public float SliderStep;
	public bool SelfInit;

	private Transform _sliderTransform;
	private float _startPosition;
	private int _numberOfPages;
	private Transform _transform;
	private List<Transform> pages = new List<Transform>();

	public void Start()
	{
		if (SelfInit)
		{
			Transform gridContainerTransform = transform.parent.FindChild("Container").FindChild("GridContainer");
			for (int i = 0; i < gridContainerTransform.childCount; i++)
			{
				pages.Add (gridContainerTransform.GetChild(i));
			}

			UICenterOnChild centerOnChild = gridContainerTransform.GetComponent<UICenterOnChild>();
			Init (pages.Count);

			centerOnChild.onCenter += OnCenteredObjectChanged;
		}
	}

	private void OnCenteredObjectChanged(GameObject centeredObject)
	{
		MoveToPosition(pages.IndexOf(centeredObject.transform));
	}

	public void Init(int numberOfPages)
	{
		// A matching count skips the rebuild, and the count starts at zero, so calling Init(0)
		// before any build returns here.
		if (numberOfPages == _numberOfPages)
		{
			return;
		}

		int depth = 0;
		UIWidget uiWidget = transform.GetComponent<UIWidget>();

		if (uiWidget != null)
		{
			depth = uiWidget.depth;
		}
	
		_transform = transform;

		NGUITools.DestroyChildren(_transform);

		_numberOfPages = numberOfPages;
		// With SliderStep 20 and 5 pages, start is -20*4/2 = -40, so the markers sit at -40, -20,
		// 0, 20 and 40.
		_startPosition = -SliderStep * (_numberOfPages - 1) / 2;

		GameObject sliderGo = (GameObject)Instantiate(Resources.Load("Slider/Slider"));

		if (depth != 0)
		{
			// The marker goes two above the parent widget's depth and the backgrounds one above
			// it, so the marker draws over them.
			sliderGo.GetComponent<UIWidget>().depth = depth + 2;
		}
		
		_sliderTransform = sliderGo.transform;

		_sliderTransform.parent = transform;
		_sliderTransform.localScale = Vector3.one;
		_sliderTransform.localPosition = new Vector3(_startPosition, 0f);

		for (int i = 0; i < _numberOfPages; i++)
		{
			GameObject backgrounfGo = (GameObject)Instantiate(Resources.Load("Slider/Background"));
			
			if (depth != 0)
			{
				backgrounfGo.GetComponent<UIWidget>().depth = depth + 1;
			}

			Transform backgroungTransform = backgrounfGo.transform;
			
			backgroungTransform.parent = transform;
			backgroungTransform.localScale = Vector3.one;
			backgroungTransform.localPosition = new Vector3(_startPosition + i * SliderStep, 0f);
		}
	}

	public void MoveToPosition(int position)
	{
		if (position < _numberOfPages && position >= 0)
		{
			_sliderTransform.localPosition = new Vector3(_startPosition + position * SliderStep, 0f);
		}
	}

	public void ClearSliderBar()
	{
		NGUITools.DestroyChildren(_transform);

		_numberOfPages = 0;
	}

	public void DeletePager()
	{
		// The marker was parented first, so the last child is the final background. _numberOfPages
		// is left unchanged here.
		Destroy (_transform.GetChild(_transform.childCount - 1).gameObject);
	}
}
