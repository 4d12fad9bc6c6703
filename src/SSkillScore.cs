/// <summary>
/// Puntuación obtenida en una habilidad.
/// </summary>
public struct SSkillScore
{
	public int _id;
	public int _score;
}
