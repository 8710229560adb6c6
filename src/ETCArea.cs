/*
 * Sizes and anchors a UI rectangle so that it fills one quarter-screen corner of its parent
 * rectangle, and shows or hides its Image when it wakes. ApplyPreset needs a parent with a
 * RectTransform, and it reads that parent's current rect size, so it should run after the parent
 * has been laid out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ETCArea : MonoBehaviour
{
	public enum AreaPreset
	{
		Choose,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	public bool show = true;

	/// <summary>
	/// Only the Image's visibility follows show, so a hidden area keeps its RectTransform and can
	/// still take part in layout.
	/// </summary>
	public void Awake()
	{
		GetComponent<Image>().enabled = show;
	}

	public void ApplyPreset(AreaPreset preset)
	{
		// Every preset uses half the parent's width and height, so each area covers one quadrant.
		// For an 800 by 600 parent, that is 400 by 300.
		RectTransform parent = transform.parent.GetComponent<RectTransform>();
		// Choose matches no case, so it leaves the rectangle unchanged.
		switch (preset)
		{
		case AreaPreset.TopRight:
			this.rectTransform().anchoredPosition = new Vector2(parent.rect.width / 4f, parent.rect.height / 4f);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, parent.rect.width / 2f);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, parent.rect.height / 2f);
			this.rectTransform().anchorMin = new Vector2(1f, 1f);
			this.rectTransform().anchorMax = new Vector2(1f, 1f);
			// This overwrites the earlier position. With the area anchored to the corner and a
			// centered pivot, the offset of minus half the size, for example (-200, -150), pulls
			// the rectangle fully inside the corner.
			this.rectTransform().anchoredPosition = new Vector2(-this.rectTransform().sizeDelta.x / 2f, -this.rectTransform().sizeDelta.y / 2f);
			break;
		case AreaPreset.TopLeft:
			this.rectTransform().anchoredPosition = new Vector2(-parent.rect.width / 4f, parent.rect.height / 4f);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, parent.rect.width / 2f);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, parent.rect.height / 2f);
			this.rectTransform().anchorMin = new Vector2(0f, 1f);
			this.rectTransform().anchorMax = new Vector2(0f, 1f);
			// The X offset is positive here because the anchor sits on the left edge.
			this.rectTransform().anchoredPosition = new Vector2(this.rectTransform().sizeDelta.x / 2f, -this.rectTransform().sizeDelta.y / 2f);
			break;
		case AreaPreset.BottomRight:
			this.rectTransform().anchoredPosition = new Vector2(parent.rect.width / 4f, -parent.rect.height / 4f);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, parent.rect.width / 2f);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, parent.rect.height / 2f);
			this.rectTransform().anchorMin = new Vector2(1f, 0f);
			this.rectTransform().anchorMax = new Vector2(1f, 0f);
			// The Y offset is positive here because the anchor sits on the bottom edge.
			this.rectTransform().anchoredPosition = new Vector2(-this.rectTransform().sizeDelta.x / 2f, this.rectTransform().sizeDelta.y / 2f);
			break;
		case AreaPreset.BottomLeft:
			this.rectTransform().anchoredPosition = new Vector2(-parent.rect.width / 4f, -parent.rect.height / 4f);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, parent.rect.width / 2f);
			this.rectTransform().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, parent.rect.height / 2f);
			this.rectTransform().anchorMin = new Vector2(0f, 0f);
			this.rectTransform().anchorMax = new Vector2(0f, 0f);
			// Both offsets are positive, so the rectangle grows up and to the right from the
			// bottom-left corner.
			this.rectTransform().anchoredPosition = new Vector2(this.rectTransform().sizeDelta.x / 2f, this.rectTransform().sizeDelta.y / 2f);
			break;
		}
	}
}
