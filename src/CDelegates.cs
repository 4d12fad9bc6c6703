using System;

/// <summary>
/// Eventos compartidos entre scripts.
/// </summary>
public static class CDelegates
{
	/// <summary>
	/// Receives the code of the animation that ended. It starts with an empty listener, so that
	/// raising it with none added does not throw.
	/// </summary>
	public static Action<string> OnAnimationEnd = delegate { };
}
