using System.Collections.Generic;

/// <summary>
/// Resultado de un ejercicio listo para enviar al servidor.
/// </summary>
public struct SScenaryResultFormatted
{
	public int _id;
	// Fecha ya formateada, por ejemplo por XMLRequestResponsesParser.ParseDate.
	public string _date;
	public int _seconds;
	public List<SSkillScore> _skillList;
}
