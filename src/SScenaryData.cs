/// <summary>
/// Un ejercicio (escenario) del catálogo del servicio web.
/// </summary>
public struct SScenaryData
{
	public int _id;
	public string _name;
	public string _description;
	public int _typeId;
	public string _typeName;

	public SScenaryData(int _id, string _name, string _description, int _typeId, string _typeName)
	{
		this._id = _id;
		this._name = _name;
		this._description = _description;
		this._typeId = _typeId;
		this._typeName = _typeName;
	}
}
