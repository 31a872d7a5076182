// Stands in for NGUI's UIInput: an input field whose value (validated and cut to characterLimit as NGUI
// does) shows in its label (the one the prefab set: the first label under it, hidden or not) and runs
// onChange; Submit runs onSubmit, as pressing Enter does (the host types into an input with value = text,
// then Submit()).
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum Validation
	{
		None,
		Integer,
		Float,
		Alphanumeric,
		Username,
		Name,
		Filename,
	}

	public static UIInput current;

	public UILabel label;
	public Validation validation = Validation.None;
	public int characterLimit = 0;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	string mDefaultText;
	bool mInitDone;

	public string value
	{
		get { return mValue; }
		set
		{
			Init();
			value = Validate(value ?? "");
			if (mValue != value)
			{
				mValue = value;
				UpdateLabel();
				if (current == null)
				{
					current = this;
					try
					{
						EventDelegate.Execute(onChange);
					}
					finally
					{
						current = null;
					}
				}
			}
		}
	}

	public bool isSelected
	{
		get { return UICamera.selectedObject == gameObject; }
		set
		{
			if (value)
			{
				UICamera.selectedObject = gameObject;
			}
			else if (isSelected)
			{
				UICamera.selectedObject = null;
			}
		}
	}

	/// <summary>
	/// What Enter does: runs onSubmit.
	/// </summary>
	public void Submit()
	{
		if (current == null)
		{
			current = this;
			try
			{
				EventDelegate.Execute(onSubmit);
			}
			finally
			{
				current = null;
			}
		}
	}

	void Awake()
	{
		Init();
	}

	void Init()
	{
		if (!mInitDone)
		{
			mInitDone = true;
			if (label == null)
			{
				UILabel[] labels = GetComponentsInChildren<UILabel>(true);
				label = labels.Length > 0 ? labels[0] : null;
			}
			if (label != null)
			{
				mDefaultText = label.text;
			}
			UpdateLabel();
		}
	}

	void UpdateLabel()
	{
		if (label != null)
		{
			label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
		}
	}

	string Validate(string text)
	{
		StringBuilder sb = new StringBuilder(text.Length);
		foreach (char c in text)
		{
			if (characterLimit > 0 && sb.Length >= characterLimit)
			{
				break;
			}
			char ch = Validate(sb.ToString(), c);
			if (ch != 0)
			{
				sb.Append(ch);
			}
		}
		return sb.ToString();
	}

	char Validate(string text, char ch)
	{
		switch (validation)
		{
			case Validation.Integer:
				if (ch >= '0' && ch <= '9') return ch;
				if (ch == '-' && text.Length == 0) return ch;
				return (char)0;
			case Validation.Float:
				if (ch >= '0' && ch <= '9') return ch;
				if (ch == '-' && text.Length == 0) return ch;
				if (ch == '.' && !text.Contains(".")) return ch;
				return (char)0;
			case Validation.Alphanumeric:
				return char.IsLetterOrDigit(ch) && ch < 128 ? ch : (char)0;
			case Validation.Username:
				if (ch >= 'A' && ch <= 'Z') return (char)(ch - 'A' + 'a');
				return (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9') ? ch : (char)0;
			case Validation.Name:
				return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : (char)0;
			case Validation.Filename:
				return System.Array.IndexOf(Path.GetInvalidFileNameChars(), ch) < 0 ? ch : (char)0;
		}
		return ch;
	}
}
