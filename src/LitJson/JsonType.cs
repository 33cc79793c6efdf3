#region Header
/**
 * JsonType.cs
 *   Enumeration of the different JSON types.
 **/
#endregion


namespace LitJson
{
	/// <summary>
	/// None comes first, so it is the default value (0) of this enum.
	/// </summary>
	public enum JsonType {
		None,

		Object,
		Array,
		String,
		Int,
		Long,
		Single,
		Double,
		Boolean
	}
}
