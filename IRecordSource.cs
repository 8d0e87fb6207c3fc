/// <summary>
/// Declares one method, GetCursor, which returns an IRecordCursor to step through.
/// </summary>
internal interface IRecordSource
{
	IRecordCursor GetCursor();
}
