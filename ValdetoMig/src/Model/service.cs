namespace Valdeto.Mig.Model
{
	/// <summary>
	///		Информация для службы
	/// </summary>
	public class service
	{

	}
}
