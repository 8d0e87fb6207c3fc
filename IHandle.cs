/// <summary>
/// Contract for a handle: report whether it is active, expose its state as an untyped object, and
/// close it.
/// </summary>
internal interface IHandle
{
  bool IsActive();

  object GetState();

  void Close();
}
