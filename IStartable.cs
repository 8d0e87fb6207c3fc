/// <summary>
/// Contract with a single parameterless Start method that returns nothing.
/// </summary>
internal interface IStartable
{
  void Start();
}
