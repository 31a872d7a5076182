// Stands in for the NGUI "HUD Text" add-on: HUDText (floating texts, each a child label that goes away once
// it has stayed and faded) and UIFollowTarget (keeps a UI object over a world object as seen by the game's
// camera, and hides its children while the object is off screen).
using System;
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	class Entry
	{
		public float time;
		public float stay;
		public UILabel label;
	}

	/// <summary>
	/// How long a text takes to rise and fade after its stay (the add-on's curves end at 3 s).
	/// </summary>
	const float cFadeTime = 3f;

	const int cFontSize = 20;

	List<Entry> mList = new List<Entry>();
	int mCounter = 0;

	/// <summary>
	/// Shows a text, or a number as "+N" / "-N" (nothing for 0), for stayDuration seconds before it fades.
	/// </summary>
	public void Add(object obj, float stayDuration)
	{
		if (!enabled || obj == null)
		{
			return;
		}
		string text;
		if (obj is float || obj is double || obj is int || obj is uint || obj is long || obj is ulong || obj is short || obj is ushort)
		{
			float val = Convert.ToSingle(obj);
			if (val == 0f)
			{
				return;
			}
			text = val < 0f ? Mathf.RoundToInt(val).ToString() : "+" + Mathf.RoundToInt(val);
		}
		else
		{
			text = obj.ToString();
		}

		GameObject go = new GameObject((++mCounter).ToString());
		go.layer = gameObject.layer;
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		UILabel label = go.AddComponent<UILabel>();
		label.pivot = UIWidget.Pivot.Center;
		label.fontSize = cFontSize;
		label.overflowMethod = UILabel.Overflow.ResizeFreely;
		label.text = text;

		Entry entry = new Entry();
		entry.time = RealTime.time;
		entry.stay = stayDuration;
		entry.label = label;
		mList.Add(entry);
	}

	void OnDisable()
	{
		foreach (Entry entry in mList)
		{
			if (entry.label != null)
			{
				Destroy(entry.label.gameObject);
			}
		}
		mList.Clear();
	}

	void Update()
	{
		float time = RealTime.time;
		for (int i = mList.Count; i > 0; )
		{
			Entry entry = mList[--i];
			if (time > entry.time + entry.stay + cFadeTime)
			{
				if (entry.label != null)
				{
					Destroy(entry.label.gameObject);
				}
				mList.RemoveAt(i);
			}
		}
	}
}

public class UIFollowTarget : MonoBehaviour
{
	public Transform target;
	public Camera gameCamera;
	public Camera uiCamera;
	public bool disableIfInvisible = true;

	int mIsVisible = -1;

	void Start()
	{
		if (target == null)
		{
			enabled = false;
			return;
		}
		if (gameCamera == null)
		{
			gameCamera = NGUITools.FindCameraForLayer(target.gameObject.layer);
		}
		if (uiCamera == null)
		{
			uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		}
		if (gameCamera != null && uiCamera != null)
		{
			SetVisible(false);
		}
	}

	void SetVisible(bool val)
	{
		mIsVisible = val ? 1 : 0;
		Transform t = transform;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
		{
			t.GetChild(i).gameObject.SetActive(val);
		}
	}

	void Update()
	{
		if (target == null || gameCamera == null || uiCamera == null)
		{
			return;
		}
		Vector3 pos = gameCamera.WorldToViewportPoint(target.position);
		bool isVisible = (gameCamera.orthographic || pos.z > 0f) && pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f;
		if (isVisible)
		{
			pos = uiCamera.ViewportToWorldPoint(pos);
			Transform t = transform;
			if (t.parent != null)
			{
				pos = t.parent.InverseTransformPoint(pos);
			}
			pos.z = 0f;
			t.localPosition = pos;
		}
		if (disableIfInvisible && mIsVisible != (isVisible ? 1 : 0))
		{
			SetVisible(isVisible);
		}
	}
}
