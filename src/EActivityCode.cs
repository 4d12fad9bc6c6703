/// <summary>
/// Código de ejercicio: el id que el servicio web da a cada uno.
/// </summary>
public enum EActivityCode
{
}
