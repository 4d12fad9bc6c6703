/// <summary>
/// Mejor resultado de un ejercicio: la puntuación de cada una de las siete habilidades.
/// </summary>
public struct SActivityData
{
	public EActivityCode _code;
	public string _name;
	public int _propioception;
	public int _visual;
	public int _auditive;
	public int _vestibular;
	public int _accesibility;
	public int _cognitive;
	public int _reaction;

	public SActivityData(EActivityCode _code, string _name, int _propioception, int _visual, int _auditive, int _vestibular, int _accesibility, int _cognitive, int _reaction)
	{
		this._code = _code;
		this._name = _name;
		this._propioception = _propioception;
		this._visual = _visual;
		this._auditive = _auditive;
		this._vestibular = _vestibular;
		this._accesibility = _accesibility;
		this._cognitive = _cognitive;
		this._reaction = _reaction;
	}
}
