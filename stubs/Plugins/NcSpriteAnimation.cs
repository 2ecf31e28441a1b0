// Stands in for FXMaker's NcSpriteAnimation: a sprite-sheet animation on an effect's renderer.
// Nothing is drawn; the component counts its tiles at its frame rate and ResetAnimation starts
// it over from the first tile.
using UnityEngine;

public class NcSpriteAnimation : MonoBehaviour
{
	public int frameCount = 1;
	public float fps = 20f;
	public bool loop = true;

	float startTime;
	int frameIndex;

	void OnEnable()
	{
		ResetAnimation();
	}

	public void ResetAnimation()
	{
		startTime = Time.time;
		frameIndex = 0;
	}

	void Update()
	{
		int frame = (int)((Time.time - startTime) * fps);
		frameIndex = loop ? frame % System.Math.Max(1, frameCount) : System.Math.Min(frame, frameCount - 1);
	}
}
