/// <summary>
/// Declares a cursor whose Advance returns a bool, CurrentValue an untyped object, and Reset
/// nothing.
/// </summary>
internal interface IRecordCursor
{
	bool Advance();

	object CurrentValue();

	void Reset();
}
