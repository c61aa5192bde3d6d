/*
 * Persists across scene loads and shows a white-tinted sprite while a level loads. After Fade() it
 * lerps the alpha toward zero; near zero it resets the sprite to opaque and hides it.
 */
using UnityEngine;

public class BlackFade : MonoBehaviour {
	public SpriteRenderer spiteBg;
	float alphaTarget;
	float Alpha;
	bool fade;
	float Delay = 5.0f;

	void Start()
	{
		DontDestroyOnLoad (gameObject);
	}
	void OnEnable()
	{
	}

	void Update()
	{
		if(Application.isLoadingLevel)
		{
			spiteBg.gameObject.SetActive(true);
		}
		if(fade)
		{
			Alpha = spiteBg.color.a;
			Alpha = Mathf.Lerp(Alpha,alphaTarget,Delay*Time.deltaTime);
			spiteBg.color = new Color(1,1,1,Alpha);
		}

		// Under 0.1 counts as done, because the lerp only approaches zero and never reaches it.
		if( Mathf.Abs(0.0f- Alpha) <0.1f)
		{
			spiteBg.color = new Color(1,1,1,1);
			Alpha = 1.0f;
			alphaTarget = 1.0f;
			fade = false;
			spiteBg.gameObject.SetActive(false);
		}
	}

	public void Fade()
	{
		fade = true;
		alphaTarget = 0.0f;
	}
}
