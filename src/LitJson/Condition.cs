#region Header
/**
 * Condition.cs
 *   Conditions for calls to WriteValue.
 **/
#endregion


namespace LitJson
{
	/// <summary>
	/// Each member names one writer context that a write call is checked against.
	/// </summary>
	internal enum Condition {
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
