/*
 * Shows one score bar per skill. ActualizarPanel stores a value for each skill-name slot and
 * writes the skill names. TurnOnPanel swaps the loading panel for the skills panel, zeroes every
 * bar, and grows the bars once the controller's intro animation calls back. Bar values sit in
 * _barValues keyed by bar index, so ActualizarPanel must run before Configure.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class CSkillsStatisticsResume : MonoBehaviour 
{

	public RectTransform[] _barras;

	public static CSkillsStatisticsResume Inst;

	public GameObject _habilidadesPanel;
	public GameObject _loadingPanel;

	public Text[] _skillsName;

	public Dictionary<int, float> _barValues;

	void Awake()
	{
		Inst = this;
	}

	void Start () 
	{
		_habilidadesPanel.SetActive (false);
		_loadingPanel.SetActive (true);
	}

	public void TurnOnPanel(CLocalAuthentication _controller)
	{
		_habilidadesPanel.SetActive (true);
		_loadingPanel.SetActive (false);

		for(int i=0; i < _barras.Length; i++)
		{
			Reset (i);
		}

		_controller.OverallAnimationIn(new Action(()=>{

			for(int i=0; i < _barras.Length; i++)
			{
				Configure (i);
			}

		}));
	}

	public void ActualizarPanel(List<int> _valores){
		// The dictionary is rebuilt on every call, so values from an earlier update never linger.
		Inst._barValues = new Dictionary<int, float> ();


		for(int i=0; i < _skillsName.Length; i++)
		{
			if(_barValues.ContainsKey (i))
			{
				// Index i+1 skips entry 0, so bar i takes the score of skill id i+1, matching the
				// list XMLGetBestSkillResultsParse returns.
				_barValues[i] = _valores[i+1];
			}
			else
			{
				_barValues.Add (i, _valores[i+1]);
			}

			string skname = GlobalScenaryData.Inst._skillsData.Find(a => a._id == (i+1))._name;

			_skillsName[i].text = skname;
		}

	}

	public void Configure(int _index)
	{
		float val = Inst._barValues [_index];

		// The bar's x scale is the score clamped to 0..100, e.g. 150 gives 100; zero or the -1 of
		// an unreported skill leaves the bar at 0.
		if (val > 0)
		{
			StartCoroutine (CCodeAnimations.LerpScale (new Action (() => {
				
			}), _barras [_index], _barras [_index].localScale, new Vector2 (Mathf.Clamp (val, 0, 100), 1), 1f, 0f));
		}
		else
		{
			_barras[_index].localScale = new Vector2 (0, 1);
		}
	}

	public void Reset(int _index)
	{
		_barras [_index].localScale = new Vector2 (0, 1);
	}


}
