/// <summary>
/// The project's toggle: an NGUI UIToggle that UIEventListenerEx recognises, so a click on it gets
/// neither the button click sound nor the press-scale effect of plain buttons.
/// </summary>
[UnityEngine.AddComponentMenu("NGUI/Interaction/Toggle Ex")]
public class UIToggleEx : UIToggle
{
}
