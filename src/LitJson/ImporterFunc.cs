#region Header
/**
 * ImporterFunc.cs
 *   Generic type to hold JSON to value type importer calls.
 **/
#endregion


namespace LitJson
{
	/// <summary>
	/// Converts one JSON-side value to another type; untyped internal counterpart of the generic
	/// delegate.
	/// </summary>
	internal delegate object ImporterFunc (object input);
	public delegate TValue ImporterFunc<TJson, TValue> (TJson input);
}
