/// <summary>
/// Contract whose only method, CreateHandle, produces an IHandle for callers.
/// </summary>
internal interface IHandleProvider
{
  IHandle CreateHandle();
}
