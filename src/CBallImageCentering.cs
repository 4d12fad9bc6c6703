using UnityEngine;

/// <summary>
/// Notifica el fin de una animación mediante su código.
/// </summary>
public class CBallImageCentering : MonoBehaviour {

	public string _animationCode;

	/// <summary>
	/// Meant to be called from an animation event. It forwards _animationCode to listeners of
	/// CDelegates.OnAnimationEnd.
	/// </summary>
	public void EndAnimation()
	{
		Debug.Log ("Animation end triggered");
		CDelegates.OnAnimationEnd (_animationCode);
	}
}
