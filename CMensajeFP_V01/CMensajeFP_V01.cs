// BackInfoSect.cs names this namespace in a using line and takes nothing from it.
namespace CMensajeFP_V01
{
}
