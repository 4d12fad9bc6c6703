/*
 * Checks two panel behaviours. The first is the ball's EndAnimation raising the shared
 * OnAnimationEnd event with its code. The second is the skills statistics panel going from its
 * loading state to named bars scaled by score, once the catalogue and best scores are parsed and
 * the panel is turned on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests
{
	[Fact]
	public void EndAnimationForwardsItsCodeAndNeedsNoListener()
	{
		CBallImageCentering _ball = new GameObject("BallImage").AddComponent<CBallImageCentering>();
		_ball._animationCode = "BallCentered";
		_ball.EndAnimation();

		List<string> _codes = new List<string>();
		// Kept in a variable so it can be removed afterwards, and no later test's EndAnimation
		// reaches _codes.
		System.Action<string> _listener = _codes.Add;
		CDelegates.OnAnimationEnd += _listener;
		_ball.EndAnimation();
		CDelegates.OnAnimationEnd -= _listener;

		// Only one code is expected, because the first EndAnimation ran before the listener was
		// added.
		Assert.Equal(new[] { "BallCentered" }, _codes);
	}

	[Fact]
	public void PanelNamesSkillsAndGrowsEachBarToItsClampedScore()
	{
		new GameObject("GlobalScenaryData").AddComponent<GlobalScenaryData>();
		GameObject _statistics = new GameObject("SkillsStatistics");
		CSkillsStatisticsResume _resume = _statistics.AddComponent<CSkillsStatisticsResume>();
		_resume._habilidadesPanel = new GameObject("HabilidadesPanel");
		_resume._loadingPanel = new GameObject("LoadingPanel");
		_resume._barras = new RectTransform[7];
		_resume._skillsName = new Text[7];
		string _skills = "";
		for (int i = 0; i < 7; i++)
		{
			_resume._barras[i] = new GameObject("Barra").AddComponent<RectTransform>();
			_resume._skillsName[i] = new GameObject("SkillName").AddComponent<Text>();
			// A catalogue of seven skills, ids 1 to 7 named Skill1 to Skill7, each with an empty
			// Description.
			_skills += "<SkillData><Id>" + (i + 1) + "</Id><Name>Skill" + (i + 1) + "</Name><Description/></SkillData>";
		}
		CLocalAuthentication _controller = new GameObject("LocalAuthentication").AddComponent<CLocalAuthentication>();
		_controller._panel = new GameObject("AuthenticationPanel").AddComponent<RectTransform>();

		_statistics.SendMessage("Start");
		Assert.True(_resume._loadingPanel.activeSelf);
		Assert.False(_resume._habilidadesPanel.activeSelf);

		GlobalScenaryData.Inst._skillsData = XMLRequestResponsesParser.XMLGetSkillsDataParse("<Skills>" + _skills + "</Skills>");
		// Skill 3 scores over 100, skill 4 has no score, skill 5 scores 0.
		CSkillsStatisticsResume.Inst.ActualizarPanel(XMLRequestResponsesParser.XMLGetBestSkillResultsParse("<R>"
			+ "<SkillScore><Id>1</Id><Score>80</Score></SkillScore><SkillScore><Id>2</Id><Score>45</Score></SkillScore>"
			+ "<SkillScore><Id>3</Id><Score>150</Score></SkillScore><SkillScore><Id>5</Id><Score>0</Score></SkillScore>"
			+ "<SkillScore><Id>6</Id><Score>60</Score></SkillScore><SkillScore><Id>7</Id><Score>30</Score></SkillScore></R>"));
		// A stale scale on the fourth bar shows that a missing score (-1) resets the bar to 0
		// rather than leaving the old value.
		_resume._barras[3].localScale = new Vector3(7, 1, 1);
		CSkillsStatisticsResume.Inst.TurnOnPanel(_controller);

		Assert.False(_resume._loadingPanel.activeSelf);
		Assert.True(_resume._habilidadesPanel.activeSelf);
		// StartCoroutine runs the 0.5 s scale-in through at once, 30 frames of 1/60 s, ending
		// exactly at 1.
		Assert.Equal(1, _controller._panel.localScale.x);
		Assert.Equal("Skill4", _resume._skillsName[3].text);
		// Scores clamp to 0..100: skill 3's 150 gives 100, absent skill 4 gives 0, and skill 5's
		// score of 0 also gives 0.
		Assert.Equal(new float[] { 80, 45, 100, 0, 0, 60, 30 }, System.Array.ConvertAll(_resume._barras, b => b.localScale.x));
	}
}
