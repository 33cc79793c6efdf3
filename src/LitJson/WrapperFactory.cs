#region Header
/**
 * WrapperFactory.cs
 *   Generic type to hold wrapper factories.
 **/
#endregion


namespace LitJson
{
	/// <summary>
	/// Takes no arguments, so a factory must build a wrapper without any input context.
	/// </summary>
	public delegate IJsonWrapper WrapperFactory ();
}
