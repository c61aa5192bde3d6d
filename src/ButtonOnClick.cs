using UnityEngine;

/// <summary>
/// Send a click notification to the specified game object.
/// </summary>
public class ButtonOnClick : UIButtonSound
{
	public GameObject target;
	public string message;

	/// <summary>
	/// The click sound plays even when no message is set.
	/// </summary>
	void OnClick () {Send();SoundManager.Instance.PlaySoundByType(GameSoundType.ClickButton); }

	void Send ()
	{
		if (string.IsNullOrEmpty(message) )return;
		// With no target set, the message goes to this button's own object, which is also passed
		// as the argument.
		if (target == null) target = gameObject;
		target.SendMessage(message, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
