/*
 * Defines integer-backed map states with fixed, non-contiguous values.
 */
namespace _GestionWorksSect {

    /// <summary>
    /// No member equals zero, so default(GestionMapStates) matches none.
    /// </summary>
    public enum GestionMapStates : int { Inerte = 1, Open = 10, New = 11, Clone = 50, CloseMap = 51, QuitWithDelete = 91 }

}
