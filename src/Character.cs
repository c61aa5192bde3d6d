/*
 * Spins an unlocked model about its up axis, easing a SpeedUp() burst of 10 degrees per frame back
 * to 1 by 0.05 each frame, about 180 frames. Locked models stay still and use a black shader.
 */
using UnityEngine;

public class Character : MonoBehaviour {

    public string id = "001";
	public string name = "Character";
    public string priceFormat = string.Empty;
	float rotateSpeed = 1.0f;
	[HideInInspector]public bool isLock;
	public MeshRenderer[] charMesh;
	public Shader shaderBlack;
	Shader shaderNormal;

	void Awake()
	{
		shaderNormal = Shader.Find("Legacy Shaders/Diffuse");
		UpdateCharacter ();
	}

    void Update()
    {
		if(isLock)
			return;

		if(rotateSpeed >1)
		{
			rotateSpeed-=0.05f;
		}
		else
		{
			if(isLock)
			{
				rotateSpeed = 1.0f;
			}
			else
			{
				rotateSpeed = 1.0f;
			}
		}
		this.transform.Rotate(Vector3.up,rotateSpeed);
    }

	public void SpeedUp()
	{
		rotateSpeed = 10.0f;
	}

	/// <summary>
	/// Shaders follow isLock only when this runs, so call it again after changing isLock.
	/// </summary>
	public void UpdateCharacter()
	{
		
		if (charMesh.Length <= 0)
			return;

		for(int i=0;i<charMesh.Length;i++)
		{
			if(isLock)
			{
				charMesh[i].material.shader = shaderBlack;
			}
			else
			{
				charMesh[i].material.shader = shaderNormal;
			}
		}
	}
}
