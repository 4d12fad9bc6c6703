using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Datos del juego compartidos entre escenas.
/// </summary>
public class GlobalScenaryData : MonoBehaviour
{
	public static GlobalScenaryData Inst;

	// Catálogo de habilidades, tal como lo da XMLRequestResponsesParser.XMLGetSkillsDataParse.
	public List<SSkillData> _skillsData = new List<SSkillData>();

	void Awake()
	{
		Inst = this;
	}
}
