/// <summary>
/// Declares one operation, a parameterless Flush that returns nothing.
/// </summary>
internal interface IFlushable
{
	void Flush();
}
