/*
 * Declares an internal contract whose single method supplies an IValueReader.
 */
using System.Runtime;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;

#pragma warning disable 1591

internal interface IReaderProvider
{
    IValueReader GetReader();
}
