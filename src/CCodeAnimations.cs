using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Animaciones hechas por código, para lanzar como corutinas.
/// </summary>
public static class CCodeAnimations
{
	/// <summary>
	/// After _delay seconds, scales _target from _from to _to over _time seconds, a step each
	/// frame; it ends exactly on _to, then calls _onEnd.
	/// </summary>
	public static IEnumerator LerpScale(Action _onEnd, RectTransform _target, Vector3 _from, Vector3 _to, float _time, float _delay)
	{
		for (float t = 0; t < _delay; t += Time.deltaTime)
			yield return null;

		for (float t = 0; t < _time; t += Time.deltaTime)
		{
			_target.localScale = Vector3.Lerp(_from, _to, t / _time);
			yield return null;
		}

		_target.localScale = _to;
		_onEnd();
	}
}
