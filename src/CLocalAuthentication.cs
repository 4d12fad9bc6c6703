using UnityEngine;
using System;

/// <summary>
/// Controlador de la pantalla de autenticación local.
/// </summary>
public class CLocalAuthentication : MonoBehaviour
{
	public RectTransform _panel;

	/// <summary>
	/// Plays the overall "in" animation, the panel scaling in, and calls _onEnd when it ends.
	/// </summary>
	public void OverallAnimationIn(Action _onEnd)
	{
		StartCoroutine(CCodeAnimations.LerpScale(_onEnd, _panel, new Vector3(0, 0, 1), new Vector3(1, 1, 1), 0.5f, 0f));
	}
}
