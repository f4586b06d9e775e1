using UnityEngine;

/// <summary>
/// The game's touch button: a press on its collider raises TouchDown_Click_Event while the button
/// is active. Normal and Selected tint its sprite.
/// </summary>
public class DialogButton : MonoBehaviour
{
	public delegate void ClickEvent(GameObject sender);
	public event ClickEvent TouchDown_Click_Event;

	public int Tagging;
	public bool isActive = true;
	public bool isSelected;

	public void SetActive(bool active)
	{
		isActive = active;
	}

	public void Normal()
	{
		Look(false);
	}

	public void Selected()
	{
		Look(true);
	}

	void Look(bool selected)
	{
		isSelected = selected;
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (sprite != null)
			sprite.color = selected ? Color.gray : Color.white;
	}

	void OnMouseDown()
	{
		if (isActive && TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}
}
