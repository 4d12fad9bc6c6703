/// <summary>
/// Una habilidad del catálogo del servicio web.
/// </summary>
public class SSkillData
{
	public int _id;
	public string _name;
	public string _description;

	public SSkillData(int _id, string _name, string _description)
	{
		this._id = _id;
		this._name = _name;
		this._description = _description;
	}
}
