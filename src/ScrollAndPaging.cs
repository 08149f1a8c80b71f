using UnityEngine;

/// <summary>
/// A screen of pages side by side: once InitScroll has run and the screen is settled, a drag, even
/// one begun while the screen came in, scrolls its items sideways and a release settles them on the
/// nearest page.
/// </summary>
public abstract class ScrollAndPaging : GUIItemsManager {

	public int _pageCount = 1;
	public float _pageWidth = 1f;
	bool mbScrolling;
	bool mbDragging;
	float mDragStartX;
	float mDragStartMouseX;

	protected void InitScroll()
	{
		Init();
		mbScrolling = true;
	}

	public abstract override void OnSelectedEvent(GUIItem item);

	void Update()
	{
		if(!mbScrolling)
		{
			return;
		}
		// A drag may begin while the items come in; the page follows it once settled.
		if(Input.GetMouseButtonDown(0))
		{
			mbDragging = true;
			mDragStartX = transform.localPosition.x;
			mDragStartMouseX = Input.mousePosition.x;
		}
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			return;
		}
		if(mbDragging && Input.GetMouseButton(0))
		{
			SetScroll(mDragStartX + (Input.mousePosition.x - mDragStartMouseX) / Screen.width);
		}
		if(mbDragging && Input.GetMouseButtonUp(0))
		{
			mbDragging = false;
			int page = Mathf.Clamp(Mathf.RoundToInt(-transform.localPosition.x / _pageWidth), 0, _pageCount - 1);
			SetScroll(-page * _pageWidth);
		}
	}

	void SetScroll(float pX)
	{
		transform.localPosition = new Vector3(pX, transform.localPosition.y, transform.localPosition.z);
	}
}
