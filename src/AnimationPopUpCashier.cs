/*
 * Runs looping idle animations on a cashier pop-up. Awake finds the Red, Blue, HeaderLabel and
 * BuyBtn children by name and leaves a field null when the child or its component is absent.
 * OnEnable then starts a loop only for each field that was found. Red and Blue have their
 * "playAnim" trigger fired every 5–9 seconds, and the header sprite steps through coin frames
 * every 2–4 seconds.
 */
using UnityEngine;
using System.Collections;

public class AnimationPopUpCashier : MonoBehaviour
{	
	private Animator _red;
	private Animator _blue;
	private UISprite _buyBtn, _headerLabel;
	void Awake()
	{
		Transform redTrans = transform.FindChild("Red");
		Transform blueTrans = transform.FindChild("Blue");
		Transform headerLabelTrans = transform.FindChild("HeaderLabel");
		Transform buyBtnTrans = transform.FindChild("BuyBtn");
		
		if(redTrans != null)
		{
			_red = redTrans.GetComponent<Animator>();
			
		}
		
		if(blueTrans != null)
		{
			_blue = blueTrans.GetComponent<Animator>();
			
		}
		if(headerLabelTrans != null)
		{
			_headerLabel = headerLabelTrans.GetComponent<UISprite>();
			
		}
		
		if(buyBtnTrans != null)
		{
			_buyBtn = buyBtnTrans.GetComponent<UISprite>();
			
		}
	}
	
	void OnEnable()
	{
		if(_red != null)
			StartCoroutine(coroutineStartRedAnim());
		
		if(_blue != null)
			StartCoroutine(coroutineStartBlueAnim());
		
		if(_headerLabel != null)
					StartCoroutine(coroutineCoinsAnimStart());
		
	}
	
	/// <summary>
	/// Steps spriteName from coins_0 to coins_15, 16 frames 0.05 s apart, so one pass takes about
	/// 0.8 s. That is shorter than the 2-second minimum gap between passes.
	/// </summary>
	IEnumerator coroutineCoinsAnim()
	{
		int i = 0;
					
		while(i != 16)
		{
			_headerLabel.spriteName = "coins_" + i;
						i++;
						yield return new WaitForSeconds(0.05f);
		}
	}
	
	IEnumerator coroutineBuyAnim()
	{
		int i = 0;
					
		while(i != 14)
		{
			_buyBtn.spriteName = "buy_" + i;
						i++;
						yield return new WaitForSeconds(0.05f);
		}
	}
	
	
	IEnumerator coroutineStartBuyAnim()
	{
		while(true)
		{
			StartCoroutine(coroutineBuyAnim());
			
			yield return new WaitForSeconds( Random.Range(2,5));
			
		}
	}
	
	IEnumerator coroutineCoinsAnimStart()
	{
		while(true)
		{
			StartCoroutine(coroutineCoinsAnim());
			
			// Random.Range with int arguments excludes the maximum, so the wait is 2, 3 or 4 whole
			// seconds.
			yield return new WaitForSeconds( Random.Range(2,5));
			
		}
	}
	
	
	IEnumerator coroutineStartRedAnim()
	{
		while(true)
		{
			_red.SetTrigger ("playAnim");
			
			// The integer range gives a wait of 5 to 9 whole seconds between triggers.
			yield return new WaitForSeconds( Random.Range(5,10));
			
		}
	}
	
	IEnumerator coroutineStartBlueAnim()
	{
		while(true)
		{
			_blue.SetTrigger ("playAnim");
			
			yield return new WaitForSeconds( Random.Range(5,10));
			
		}
	}
	
	
}
