using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIFade : MonoBehaviour
{
	public Image image;

	// The image fades in over outTime, onMiddle runs, then it fades out over inTime.
	public void OutIn(float outTime, float inTime, TweenCallback onMiddle)
	{
		DOTween.Sequence().Append(image.DOFade(1,outTime)).AppendCallback(onMiddle).Append(image.DOFade(0,inTime));
	}
}
