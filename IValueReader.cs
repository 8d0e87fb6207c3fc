/*
 * Declares an internal reader contract with a readiness check, an untyped object read, and a
 * reset.
 */
#pragma warning disable 1591

internal interface IValueReader
{
    bool CanRead();
    object ReadValue();
    void Reset();
}
