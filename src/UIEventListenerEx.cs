/*
 * Adds click sounds to NGUI's click event before the onClick delegate runs. Get returns the
 * object's listener, creating one if needed, and may first give a small button a shrink-on-press
 * scale effect.
 */
using Common;

[UnityEngine.AddComponentMenu("NGUI/Internal/Event Listener Ex")]
public class UIEventListenerEx : UIEventListener
{
	/// <summary>
	/// Button sprites wider or taller than this many pixels get no scale effect.
	/// </summary>
	private const int cMaxButtonSize = 300;
	
	private void OnClick()
	{
        if (null != onClick)
        {
			UIToggleEx toggleEx = gameObject.GetComponent<UIToggleEx>();
			// Toggles make no sound here. A GameObject named exactly "CloseButton" plays the
			// configured close sound, and any other plays the generic click.
			if(null == toggleEx)
			{
		        if ("CloseButton" == name)
		        {
		            Config.SoundInfo info = Singleton<Config.ConfigManager>.Instance.SoundConfig.GetInfo();
		            Singleton<Common.SoundManager>.Instance.PlayOther(info.closeButton, 0f);
		        }
		        else
		        {
		            Singleton<Common.SoundManager>.Instance.PlayClick();
		        }
			}
            onClick(gameObject);
        }
    }

    static public UIEventListenerEx Get(UnityEngine.GameObject go)
	{
		if(null != go.GetComponent<UIButton>() || null != go.GetComponent<UILogic.UIButtonEx>())
		{
			// The effect is added only when no toggle or scale component exists, so repeated Get
			// calls never stack a second UIButtonScale.
			if(null == go.GetComponent<UIToggleEx>() && null == go.GetComponent<UIToggle>() && null == go.GetComponent<UIButtonScale>())
			{
				UISprite sprite = go.GetComponent<UISprite>();
				// A 200x300 sprite gets the effect; a 301x100 sprite does not.
				if(null != sprite && sprite.width <= cMaxButtonSize && sprite.height <= cMaxButtonSize)
				{
					UIButtonScale butScale = go.AddComponent<UIButtonScale>();
					butScale.hover = new UnityEngine.Vector3(1.0f, 1.0f, 1.0f);
					butScale.pressed = new UnityEngine.Vector3(0.9f, 0.9f, 0.9f);
					butScale.duration = 0.05f;
				}
			}
		}
        UIEventListenerEx listener = go.GetComponent<UIEventListenerEx>();
		if (listener == null) listener = go.AddComponent<UIEventListenerEx>();
        return listener;
    }
}
