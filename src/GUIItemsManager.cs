using UnityEngine;
using System.Collections;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Exiting
}

/// <summary>
/// Base of every screen's manager. Init runs the screen's entry animations and settles it; taps on
/// its items reach OnSelectedEvent while its buttons are on; closing runs the exit animations,
/// then OnExitAnimationCompleted, then removes the screen.
/// </summary>
public class GUIItemsManager : MonoBehaviour {

	public eGUI_ITEMS_MANAGER_STATE meState;
	public ScreenManager _screenManager;
	bool mbButtonsDisabled;

	/// <summary>
	/// Runs the MenuItemEntryAnims below; when all are done the screen is Settled and
	/// OnEntryAnimationCompleted is called. With none it settles at once.
	/// </summary>
	protected void Init()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartCoroutine(RunAnimations(GetComponentsInChildren<MenuItemEntryAnim>(true), true));
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnBackButton()
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	public void EnableAllButtons()
	{
		mbButtonsDisabled = false;
	}

	public void DisableAllButtons()
	{
		mbButtonsDisabled = true;
	}

	public void ItemSelected(GUIItem item)
	{
		if(!mbButtonsDisabled)
		{
			OnSelectedEvent(item);
		}
	}

	/// <summary>
	/// The back key reaches a settled screen whose buttons are on.
	/// </summary>
	public void BackPressed()
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && !mbButtonsDisabled)
		{
			OnBackButton();
		}
	}

	/// <summary>
	/// Runs the MenuItemExitAnims below, then OnExitAnimationCompleted, then destroys the screen.
	/// A second call while closing does nothing.
	/// </summary>
	public void CloseScreen()
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
			StartCoroutine(RunAnimations(GetComponentsInChildren<MenuItemExitAnim>(true), false));
		}
	}

	IEnumerator RunAnimations(CAction[] pAnimations, bool pEntry)
	{
		foreach(CAction animation in pAnimations)
		{
			animation.runAction();
		}
		for(float elapsed = 0f; ; elapsed += Time.deltaTime)
		{
			// An entry cut short by closing leaves the items to the exit animations.
			if(pEntry && meState != eGUI_ITEMS_MANAGER_STATE.Entering)
			{
				yield break;
			}
			bool done = true;
			foreach(CAction animation in pAnimations)
			{
				animation.setCompletion(animation._duration > 0f ? Mathf.Clamp01(elapsed / animation._duration) : 1f);
				done = done && elapsed >= animation._duration;
			}
			if(done)
			{
				break;
			}
			yield return null;
		}
		if(pEntry)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
		else
		{
			OnExitAnimationCompleted();
			Destroy(gameObject);
		}
	}
}
